/*
 * Decodes the radar info block of a packet header from a byte list, starting at offset 20, just
 * after the signature, message id and version. Fields are read in a fixed order with a cursor that
 * moves one byte per read. 16-bit values are built from pairs with the low byte first.
 */
using System.Collections.Generic;

namespace Witness.Framework.Common.Radars
{
    public class RadarInfo : IRadarInfo
    {
        public byte Offset;
        public readonly short Elevation;
        public readonly ushort BinSize;

        public short EndAngle;

        public sbyte Exponent;
        public short FxBin;
        public byte FxPower;
        public byte FxType;
        public byte FxZoneFlags;
        public byte RadarHealth;
        public readonly byte RadarMode;
        public readonly byte RadarType;
        public short StartAngle;
        public readonly byte[] TimeStamp;

        #region Constructors/Destructor

        public RadarInfo(IList<byte> infoData)
        {
            // pos starts at 20 and every later read uses ++pos, so the cursor always points at the
            // last byte read. Sweep counter is bytes 20-21, azimuth 22-23, time stamp 24-31, FFT
            // length 32-33, max FFT length 34-35 and bin size 36-37.
            var pos = 20;

            // Low byte first: bytes 0x34 then 0x12 give 0x1234, which is 4660.
            SweepCounter = (ushort) (infoData[pos] + (infoData[++pos] << 8));
            var tLo = infoData[++pos];
            Azimuth = (ushort) (tLo + (infoData[++pos] << 8));

            TimeStamp = new byte[8];
            for (var i = 0; i < 8; i++)
                TimeStamp[i] = infoData[++pos];

            var fftLengths = infoData[++pos];
            FftLength = (ushort) (fftLengths + (infoData[++pos] << 8));
            var maxFftLengths = infoData[++pos];
            FftMaxLength = (ushort) (maxFftLengths + (infoData[++pos] << 8));
            var binLengths = infoData[++pos];
            BinSize = (ushort) (binLengths + (infoData[++pos] << 8));

            // Skips bytes 38 and 39, so the next read lands on byte 40, which holds the health
            // byte.
            pos += 2;

            RadarHealth = infoData[++pos];
            // The cast to sbyte makes a stored 0xFF read as -1.
            Exponent = (sbyte) infoData[++pos];
            Offset = infoData[++pos];
            var elev = infoData[++pos];
            // The unchecked cast to short turns a high byte of 0x80 or above negative, e.g. 0xFF,
            // 0xFF gives -1.
            Elevation = (short) (elev + (infoData[++pos] << 8));
            FxType = infoData[++pos];
            RadarMode = infoData[++pos];
            var startAngle = infoData[++pos];
            StartAngle = (short) (startAngle + (infoData[++pos] << 8));
            var endAngle = infoData[++pos];
            EndAngle = (short) (endAngle + (infoData[++pos] << 8));
            RadarType = infoData[++pos];
            var fxLo = infoData[++pos];
            FxBin = (short) (fxLo + (infoData[++pos] << 8));
            FxPower = infoData[++pos];
            // The last read is byte 55, so the list must hold at least 56 bytes, which is
            // ProtocolData.HeaderLength.
            FxZoneFlags = infoData[++pos];
        }

        #endregion Constructors/Destructor

        #region Properties

        public ushort Azimuth { get; private set; }

        public ushort SweepCounter { get; private set; }

        public ushort FftLength { get; private set; }

        public ushort FftMaxLength { get; private set; }

        #endregion
    }
}
