/*
 * Protocol constants for radar packets, plus a header reader. HeaderStruct compares the first 16
 * bytes of a buffer with ExpectedSig. It then reads the message id and version as 16-bit values at
 * offsets 16 and 18, right after the signature.
 */
using System;

namespace Witness.Framework.Common.Radars
{
    public static class ProtocolData
    {
        public static readonly byte[] ExpectedSig = {0, 1, 3, 3, 7, 7, 15, 15, 31, 31, 63, 63, 127, 127, 255, 255};

        public const int BasicHeaderLength = 20;

        public const int HeaderLength = 56;

        public const int HeaderOnlyLength = 40;

        public const int MainHeaderLength = 36;

        public const int SignatureLength = 16;

        public const int DrDataLength = 5;
    }

    public class TcpSynchException : Exception
    {
        public TcpSynchException(string message)
            : base(message)
        {
        }
    }

    public struct HeaderStruct
    {
        public short MessageId;
        public readonly short Version;
        public readonly bool IsValid;

        /// <summary>
        /// Reads the id and version even when the signature check fails, so callers must test
        /// IsValid. The buffer needs at least 20 bytes, which matches BasicHeaderLength, and
        /// BitConverter uses the machine's byte order.
        /// </summary>
        public HeaderStruct(byte[] headerData)
        {
            IsValid = true;
            for (int i = 0; i < ProtocolData.SignatureLength; i++)
            {
                if (headerData[i] != ProtocolData.ExpectedSig[i])
                {
                    IsValid = false;
                    break;
                }
            }

            MessageId = BitConverter.ToInt16(headerData, ProtocolData.SignatureLength);
            Version = BitConverter.ToInt16(headerData, ProtocolData.SignatureLength + 2);
        }
    }
}
