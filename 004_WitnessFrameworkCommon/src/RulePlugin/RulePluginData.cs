/*
 * Rule data holding a rule id and a type id, both freely settable.
 */
namespace Witness.Framework.Common.RulePlugin
{
    public class RulePluginData : Witness.Framework.Interfaces.IRuleData
    {

        public int RuleId { get; set; }
        public int TypeId { get; set; }
    }
}
