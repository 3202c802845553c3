/*
 * Carries a radar's Guid and its firmware as a data contract, built either from a protobuf
 * message, whose string RadarId goes through Guid.Parse and so throws on a malformed id, or from
 * ready-made values.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Core.Protobuf.Interfaces.Radar;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Common
{
    [DataContract]
    public class RadarFirmwareMessage : IRadarFirmwareMessage
    {
        [DataMember]
        public Guid RadarId { get; private set; }

        [DataMember]
        public IFirmware Firmware { get; private set; }

        public RadarFirmwareMessage(IProtobufRadarFirmwareMessage firmwareMessage)
        {
            RadarId = Guid.Parse(firmwareMessage.RadarId);
            Firmware = new FirmwareBase(firmwareMessage.Firmware);
        }

        public RadarFirmwareMessage(Guid radarId, IFirmware firmware)
        {
            RadarId = radarId;
            Firmware = firmware;
        }
    }
}
