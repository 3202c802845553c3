/*
 * Pairs a radar id, sent as text under tag 1, with its firmware. The IRadarFirmwareMessage
 * constructor converts the firmware into a ProtobufFirmware, which is stored in a private field
 * tagged 2 behind the interface-typed Firmware property.
 */
using ProtoBuf;
using Witness.Framework.Core.Protobuf.Interfaces.Radar;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Protobuf.Radar
{
    [ProtoContract]
    public class ProtobufRadarFirmwareMessage : IProtobufRadarFirmwareMessage
    {
        [ProtoMember(2)]
        private ProtobufFirmware _firmware;

        public ProtobufRadarFirmwareMessage()
        {
        }

        public ProtobufRadarFirmwareMessage(IRadarFirmwareMessage message)
        {
            RadarId = message.RadarId.ToString();
            _firmware = new ProtobufFirmware(message.Firmware);
        }

        [ProtoMember(1)]
        public string RadarId { get; set; }

        public IProtobufFirmware Firmware
        {
            get { return _firmware; }
            set { _firmware = value as ProtobufFirmware; }
        }
    }
}
