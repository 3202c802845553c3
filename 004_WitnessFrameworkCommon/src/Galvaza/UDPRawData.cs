/*
 * Exposes a byte array as IRawData; the array is kept as passed, not copied, so later changes show
 * through.
 */
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    public class UDPRawData : IRawData
    {
        private readonly byte[] _rawData;

        public UDPRawData(byte[] rawData)
        {
            _rawData = rawData;
        }

        public byte[] RawData
        {
            get { return _rawData; }
        }
    }
}
