/*
 * Wraps one raw radar packet. The constructor copies the 56-byte header and checks its signature.
 * If the signature is valid, it decodes RadarInfo from the header and copies any bytes after it as
 * FFT data. Data returns the FFT bins either shifted by an offset or corrected to a level scale,
 * DrData slices five bytes of FFT data, and RawData rebuilds header plus FFT bytes.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Radars
{
    public class RpComposite : IRadarDataPacket, IRawData
    {
        #region Fields

        public readonly HeaderStruct Header;
        public readonly byte[] HeaderData;

        #endregion Fields

        #region Constructors/Destructor

        public RpComposite(byte[] rawData)
        {
            // Exactly 56 bytes passes this check and leaves FftData null.
            if (rawData.Length < ProtocolData.HeaderLength)
                throw new ArgumentException("rawData must be larger than 56 bytes");

            HeaderData = new byte[ProtocolData.HeaderLength];
            Buffer.BlockCopy(rawData, 0, HeaderData, 0, ProtocolData.HeaderLength);
            Header = new HeaderStruct(HeaderData);
            IsValid = Header.IsValid;

            // With an invalid signature, Info and FftData both stay null.
            if (!Header.IsValid) return;

            Info = new RadarInfo(HeaderData);
            var fftCount = rawData.Length - ProtocolData.HeaderLength;
            if (fftCount <= 0) return;
            FftData = new byte[fftCount];
            Buffer.BlockCopy(rawData, ProtocolData.HeaderLength, FftData, 0, fftCount);
        }

        public IList<int> Data(bool doCorrection, int offset)
        {
            if (!doCorrection)
            {
                // The uncorrected path adds the offset to every stored byte, e.g. byte 40 with
                // offset 10 gives 50.
                return Array.ConvertAll(FftData, c => c + offset);
            }

            var radarInfo = Info as RadarInfo;
            if (radarInfo == null)
                return new List<int>();


            // The output length comes from the header's FftLength, not from the size of FftData.
            var max = radarInfo.FftLength - 1;
            double magnitude;

            if (radarInfo.Offset == 0)
            {
                // With Offset zero, the level term is 20*log10(2^(-2*Exponent)), about -12.04 per
                // exponent step. For example, Exponent 2 gives 20*log10(1/16) ≈ -24.08.
                magnitude = 20 * Math.Log10(Math.Pow(2, -2 * radarInfo.Exponent));
            }
            else
            {
                magnitude = 0;
            }


            // A zero Offset adds nothing here; a non-zero Offset becomes the whole magnitude in
            // place of the exponent term.
            magnitude += radarInfo.Offset;


            var fft = new int[radarInfo.FftLength];

            for (var i = 0; i <= max; i++)
            {
                // Negative results clamp to 0 and the cast truncates fractions: byte 40 with
                // magnitude -24.08 and offset 0 gives 15.92, stored as 15.
                double v = FftData[i] + magnitude + offset;
                if (v < 0) v = 0;
                fft[i] = (int) v;
            }

            // The first six bins are always forced to 0, whatever the input.
            fft[0] = 0;
            fft[1] = 0;
            fft[2] = 0;
            fft[3] = 0;
            fft[4] = 0;
            fft[5] = 0;

            return fft;
        }

        #endregion Constructors/Destructor

        #region Properties

        public byte[] FftData { get; set; }

        public IRadarInfo Info { get; private set; }

        public bool IsValid { get; private set; }

        public byte[] DrData
        {
            get
            {
                // Copies bytes 1 to 5 of FftData, skipping byte 0, and needs more than five FFT
                // bytes; otherwise it returns null.
                if (FftData.Length > ProtocolData.DrDataLength)
                {
                    var drData = new byte[ProtocolData.DrDataLength];
                    Buffer.BlockCopy(FftData, 1, drData, 0, ProtocolData.DrDataLength);
                    return drData;
                }

                return null;
            }
        }

        public byte[] RawData
        {
            get
            {
                // Builds a new array on each call from the stored header copy followed by the FFT
                // bytes.
                var data = new byte[ProtocolData.HeaderLength + FftData.Length];
                Buffer.BlockCopy(HeaderData, 0, data, 0, ProtocolData.HeaderLength);
                Buffer.BlockCopy(FftData, 0, data, ProtocolData.HeaderLength, FftData.Length);
                return data;
            }
        }

        #endregion
    }
}
