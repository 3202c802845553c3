/*
 * Read-only header fields of a radar packet, each a 16-bit unsigned value.
 */
namespace Witness.Framework.Common.Radars
{
    public interface IRadarInfo
    {
        ushort Azimuth { get; }
        ushort SweepCounter { get; }
        ushort FftLength { get; }
        ushort FftMaxLength { get; }
    }
}
