/*
 * Three-state mode whose zero value, Off, is what an unset field holds.
 */
namespace Witness.Config.Enums
{
    public enum P127DebugMode
    {
        Off = 0,
        On = 1,
        Auto = 2
    }
}
