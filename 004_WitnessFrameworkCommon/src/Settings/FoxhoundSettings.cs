/*
 * Holds the Foxhound module settings; YAXLib writes ModuleId, NoPiccadilly and LogOutput as
 * attributes of the class element. The defaults are module 1 with both flags false.
 */
using System.Xml.Serialization;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Common;
using YAXLib;

namespace Witness.Framework.Common.Settings
{
    public class FoxhoundSettings : BaseSettings
    {
        [YAXAttributeForClass]
        public int ModuleId { get; set; }

        [YAXAttributeForClass]
        public bool NoPiccadilly { get; set; }

        [YAXAttributeForClass]
        public bool LogOutput { get; set; }

        public FoxhoundSettings()
        {
            ModuleName = "Foxhound 1";
            ModuleId = 1;
        }
    }
}
