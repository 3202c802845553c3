/*
 * Contract for a rule check that takes no arguments and returns nothing.
 */
namespace Witness.Framework.Common.Interfaces
{
    public interface IRuleTimeCheck
    {
        void CheckRule();
    }
}
