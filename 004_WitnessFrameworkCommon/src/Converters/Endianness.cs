/*
 * Selects byte order: little-endian, which is the zero default, or big-endian.
 */
namespace Witness.Framework.Common.Converters
{
    public enum Endianness
    {
        LittleEndian = 0,
        BigEndian = 1
    }
}
