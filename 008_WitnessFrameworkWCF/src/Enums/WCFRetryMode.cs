/*
 * Declares retry modes; Continuous is the only member, with value 1.
 */
namespace Witness.Framework.WCF.Enums
{
    public enum WCFRetryMode
    {
        Continuous = 1
    }
}
