/*
 * Frames ICD messages for the wire as a ten-byte header followed by a payload that is UTF-8 XML
 * for the Xml type. Building from a string fills the payload and header fields for sending, and
 * TotalBytes serialises them. Building from a byte array parses the header and keeps the rest as
 * the payload, and it falls back to an Unknown message when parsing throws. IsValid and
 * MessageAsXml then check and decode received frames.
 */
using System;
using System.Text;
using System.Xml.Linq;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Core.Utility;

namespace Witness.Plugin.ICD001Interface
{
    public struct ICDMessage
    {
        public enum MessageTypes
        {
            Xml = 0,
            Heartbeat = 1,
            Unknown = 2
        }

        /// <summary>
        /// Header layout, in order: four signature bytes, one version byte, one type byte and four
        /// length bytes, ten bytes in all.
        /// </summary>
        private const int VersionLength = 1;
        private const int MessageTypeLength = 1;
        private const int PayloadLength = 4;

        /// <summary>
        /// Written as its four UTF-8 bytes at the start of every header and compared byte for byte
        /// when parsing.
        /// </summary>
        private const string Signature = "AA55";
        private const int SignatureLength = 4;
        private static readonly byte[] SignatureBytes = Encoding.UTF8.GetBytes(Signature);

        /// <summary>
        /// Signature as read from a received frame. It is null for messages built from a string, so
        /// IsValid is false for those.
        /// </summary>
        private byte[] _signatureBytes;
        public int Version;
        public MessageTypes MessageType;
        /// <summary>
        /// Payload length as declared in the header; for parsed frames it is not compared with
        /// Message.Length.
        /// </summary>
        public int MessageLength;
        public byte[] Message;

        public static int HeaderLength
        {
            get { return SignatureLength + VersionLength + MessageTypeLength + PayloadLength; }
        }

        /// <summary>
        /// Header plus declared payload, e.g. a 200-byte payload gives 10 + 200 = 210.
        /// </summary>
        public int TotalLength
        {
            get { return SignatureLength + VersionLength + MessageTypeLength + PayloadLength + MessageLength; }
        }

        /// <summary>
        /// True only when the stored signature matches and the type is not Unknown; a type byte
        /// above 2 is cast through unchanged and still passes this test.
        /// </summary>
        public bool IsValid
        {
            get { return MessageType != MessageTypes.Unknown && ValidateSignature(_signatureBytes); }
        }

        /// <summary>
        /// Header first, then MessageLength bytes of Message at offset 10; with a zero length only
        /// the header is returned.
        /// </summary>
        public byte[] TotalBytes()
        {
            var totalBytes = new byte[TotalLength];

            Buffer.BlockCopy(HeaderBytes(), 0, totalBytes, 0, HeaderLength);

            if (MessageLength > 0)
                Buffer.BlockCopy(Message, 0, totalBytes, HeaderLength, TotalLength - HeaderLength);

            return totalBytes;
        }

        /// <summary>
        /// Decodes the payload as UTF-8 XML. An empty payload, a parse failure, a null Message or a
        /// document without a root all give null instead of an exception.
        /// </summary>
        public XDocument MessageAsXml()
        {
            try
            {
                if (Message.Length > 0)
                {
                    var messageString = Encoding.UTF8.GetString(Message);
                    var data = XDocument.Parse(messageString);

                    return data.Root == null ? null : data;
                }
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }

        public ICDMessage(string xmlData)
            : this()
        {
            CreateMessage(xmlData);
        }

        public ICDMessage(byte[] message)
            : this()
        {
            _signatureBytes = new byte[SignatureLength];

            ValidateHeaderBytes(message);
        }

        /// <summary>
        /// Sets version 1 and the Xml type, and takes the length from the encoded byte count, not
        /// the string length, so a two-byte character counts as two.
        /// </summary>
        private void CreateMessage(string xmlData)
        {
            Message = Encoding.UTF8.GetBytes(xmlData);

            MessageType = MessageTypes.Xml;
            MessageLength = Message.Length;
            Version = 1;
        }

        private static bool ValidateSignature(byte[] signature)
        {
            if (signature == null || signature.Length != SignatureLength) return false;

            for (var i = 0; i < SignatureLength; i++)
                if (SignatureBytes[i] != signature[i]) return false;

            return true;
        }

        /// <summary>
        /// Version and type each keep only the first byte of BitConverter's four-byte output, which
        /// is the low byte on little-endian machines. The length goes through Utility.SwapInt32
        /// before conversion, the same call the parser applies after reading it.
        /// </summary>
        private byte[] HeaderBytes()
        {
            var headerBytes = new byte[HeaderLength];
            var versionBytes = BitConverter.GetBytes(Version);
            var typeBytes = BitConverter.GetBytes((int)MessageType);
            var lengthBytes = BitConverter.GetBytes(Utility.SwapInt32(MessageLength));

            Buffer.BlockCopy(SignatureBytes, 0, headerBytes, 0, SignatureLength);
            Buffer.BlockCopy(versionBytes, 0, headerBytes, 4, VersionLength);
            Buffer.BlockCopy(typeBytes, 0, headerBytes, 5, MessageTypeLength);
            Buffer.BlockCopy(lengthBytes, 0, headerBytes, 6, PayloadLength);

            return headerBytes;
        }

        /// <summary>
        /// Reads each field with Slice at running offsets 0, 4, 5 and 6 and takes everything from
        /// offset 10 as the payload. Any exception, such as one from a frame shorter than the
        /// header, resets the fields to an Unknown, empty message.
        /// </summary>
        private void ValidateHeaderBytes(byte[] message)
        {
            try
            {
                _signatureBytes = message.Slice(0, SignatureLength);

                var start = SignatureLength;
                Version = message.Slice(start, start + VersionLength)[0];
                start += VersionLength;
                MessageType = (MessageTypes)Enum.ToObject(typeof(MessageTypes), message.Slice(start, start + MessageTypeLength)[0]);
                start += MessageTypeLength;
                MessageLength = Utility.SwapInt32(BitConverter.ToInt32(message.Slice(start, start + PayloadLength), 0));
                start += PayloadLength;
                Message = message.Slice(start, message.Length);
            }
            catch (Exception)
            {
                Version = 0;
                MessageType = MessageTypes.Unknown;
                MessageLength = 0;
                Message = new byte[0];
            }
        }
    }
}
