/*
 * Raw packet contract with FFT bytes, header info and validity; Data takes an optional correction
 * flag and an offset, which default to off and 0.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Radars
{
    public interface IRadarDataPacket : IRawData
    {
        byte[] FftData { get; set; }
        IList<int> Data(bool doCorrection = false, int offset = 0);

        IRadarInfo Info { get; }

        bool IsValid { get; }
    }
}
