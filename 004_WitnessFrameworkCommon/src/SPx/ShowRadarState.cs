/*
 * Radar display states; StopAndClear is 0 and so is the default.
 */
namespace Witness.Framework.Common.SPx
{
    public enum ShowRadarState
    {
        StopAndClear = 0,
        Show = 1,
        StopAndFade = 2
    }
}
