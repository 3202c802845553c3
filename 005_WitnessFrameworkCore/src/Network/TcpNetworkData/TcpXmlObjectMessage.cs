/*
 * Converts an XML message to and from its wire form: a four-byte message type, written and read
 * with BitConverter in the machine's byte order, followed by the XML text as UTF-8. The byte-array
 * constructor reads the layout that GetBytes writes.
 */
using System;
using System.Text;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces.TcpNetworkData;

namespace Witness.Framework.Core.Network.TcpNetworkData
{
    public class TcpXmlObjectMessage : ITcpXmlObjectMessage
    {
        public TcpXmlObjectMessage(TcpNetworkXmlMessageType type, string xmlObject)
        {
            Type = type;
            XmlObject = xmlObject;
        }

        public TcpXmlObjectMessage(byte[] messagePayload)
        {
            Type = (TcpNetworkXmlMessageType) BitConverter.ToUInt32(messagePayload, 0);
            XmlObject = Encoding.UTF8.GetString(messagePayload.Slice(4, messagePayload.Length));
        }

        public TcpNetworkXmlMessageType Type { get; set; }
        public string XmlObject { get; set; }

        public byte[] GetBytes
        {
            get
            {
                var messageTypeBytes = BitConverter.GetBytes((uint)Type);
                var dataBytes = Encoding.UTF8.GetBytes(XmlObject);

                var returnBytes = new byte[messageTypeBytes.Length + dataBytes.Length];

                // BitConverter.GetBytes on a uint always yields four bytes, so the type fills
                // offsets 0 to 3 and the UTF-8 text starts at offset 4.
                Buffer.BlockCopy(messageTypeBytes, 0, returnBytes, 0, 4);
                Buffer.BlockCopy(dataBytes, 0, returnBytes, 4, dataBytes.Length);

                return returnBytes;
            }
        }
    }
}
