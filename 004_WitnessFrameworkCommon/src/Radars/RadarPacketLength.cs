/*
 * Works out the expected byte length of a radar packet from the data version, mode, type and FFT
 * length.
 */
namespace Witness.Framework.Common.Radars
{
    public static class RadarPacketLength
    {
        private const int Defaultlength = 3256;

        private static readonly int[] Lengths = new[]
        {
            376,
            856,
            856,
            856,
            376,
            2056,
            856,
            856,
            3256,
            0,
            0,
            0,
            0,
            0,
            0,
            0,
            3256,
        };

        public static int DefaultLength
        {
            get { return Defaultlength; }
        }

        /// <summary>
        /// Versions above 2 use the FFT length plus the 56-byte header, e.g. 1024 gives 1080.
        /// Otherwise, modes 0 and 4 read Lengths[type] directly, and modes 2 and 3 use the table
        /// only for types 1 to 15. Types 9 to 15 map to 0. Every other case returns 3256.
        /// </summary>
        public static int GetRadarPacketLength(int dataVersion, byte mode, byte type, ushort fftLength)
        {
            if (dataVersion > 2)
                return fftLength + 56;

            var intMode = mode;

            switch (intMode)
            {
                case 0:
                case 4:
                    return Lengths[type];
                case 2:
                case 3:
                    if (type > 0 && type < Lengths.Length - 1)
                        return Lengths[type];
                    break;
            }

            return Defaultlength;
        }
    }
}
