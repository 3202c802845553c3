using System;
using Witness.Framework.Interfaces.TcpNetworkData;

namespace Witness.Framework.Core.Network
{
    /// <summary>
    /// A typed message for a TCP client. Wire form: 4-byte message type, 4-byte payload length
    /// (both in the machine's byte order), then the payload.
    /// </summary>
    public class TcpNetworkDataMessage : ITcpNetworkDataMessage
    {
        private readonly byte[] _payload;

        public TcpNetworkDataMessage(TcpNetworkDataMessageType messageType) : this(messageType, new byte[0])
        {
        }

        public TcpNetworkDataMessage(TcpNetworkDataMessageType messageType, byte[] payload)
        {
            MessageType = messageType;
            _payload = payload ?? new byte[0];
        }

        public TcpNetworkDataMessageType MessageType { get; private set; }

        public byte[] RawData
        {
            get
            {
                var data = new byte[8 + _payload.Length];
                Buffer.BlockCopy(BitConverter.GetBytes((uint)MessageType), 0, data, 0, 4);
                Buffer.BlockCopy(BitConverter.GetBytes(_payload.Length), 0, data, 4, 4);
                Buffer.BlockCopy(_payload, 0, data, 8, _payload.Length);
                return data;
            }
        }
    }
}
