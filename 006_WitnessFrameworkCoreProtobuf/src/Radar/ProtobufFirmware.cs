/*
 * Carries a radar's firmware and network identity as a protobuf-net contract with 25 tagged
 * members. The IFirmware constructor copies the source values, turning the two DateTime values
 * into millisecond counts and the firmware version into text. The parameterless constructor serves
 * the deserializer, which fills the setters by tag.
 */
using System;
using ProtoBuf;
using Witness.Framework.Core.Protobuf.Interfaces.Radar;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Protobuf.Radar
{
    [ProtoContract]
    public class ProtobufFirmware : IProtobufFirmware
    {
        public ProtobufFirmware()
        {
        }

        public ProtobufFirmware(IFirmware firmware)
        {
            // Both dates are measured from this Unix epoch base, so a reader gets a time back by
            // adding the count to the same base.
            var unitEpoch = new DateTime(1970, 1, 1);

            SerialNo = firmware.SerialNo;
            RadarType = firmware.RadarType;
            Mode = firmware.Mode;
            // TotalMilliseconds is a double, and the ulong cast drops its fraction. A build time
            // exactly 3 days after the epoch gives 3 × 86,400 × 1,000 = 259,200,000.
            BuildDate = (ulong)(firmware.BuildDate - unitEpoch).TotalMilliseconds;
            ServiceDate = (ulong) (firmware.ServiceDate - unitEpoch).TotalMilliseconds;
            FrontEndSerial = firmware.FrontEndSerial;
            AASerial = firmware.AASerial;
            ADSerial = firmware.ADSerial;
            // The version goes on the wire as the text from its ToString, not as a structured
            // value.
            FirmwareVersion = firmware.FirmwareVersion.ToString();
            RMBVersion = firmware.RMBVersion;
            SOFReleaseDate = 0;
            MaxRangeTX = firmware.MaxRangeTX;
            FFTSize = firmware.FFTSize;
            ADCSize = firmware.ADCSize;
            IP = firmware.IP;
            Port = firmware.Port;
            // MAC4 and MAC5 are single bytes, kept alongside the full MACAddress string at tag 23.
            MAC4 = firmware.MAC4;
            MAC5 = firmware.MAC5;
            SubnetMask = firmware.SubnetMask;
            DefaultGateway = firmware.DefaultGateway;
            EncoderMax = firmware.EncoderMax;
            EncoderOffset = firmware.EncoderOffset;
            MACAddress = firmware.MACAddress;
            ExpectedPacketRate = firmware.ExpectedPacketRate;
            ExpectedRotationFrequency = firmware.ExpectedRotationFrequency;
        }

        /// <summary>
        /// Tags 1 to 25 follow declaration order. Stored data is matched by tag, so tags must stay
        /// fixed even if members are reordered.
        /// </summary>
        [ProtoMember(1)]
        public ushort SerialNo { get; set; }

        [ProtoMember(2)]
        public RadarModels RadarType { get; set; }

        [ProtoMember(3)]
        public RadarMode Mode { get; set; }

        [ProtoMember(4)]
        public ulong BuildDate { get; set; }

        [ProtoMember(5)]
        public ulong ServiceDate { get; set; }

        [ProtoMember(6)]
        public ulong FrontEndSerial { get; set; }

        [ProtoMember(7)]
        public ushort AASerial { get; set; }

        [ProtoMember(8)]
        public ushort ADSerial { get; set; }

        [ProtoMember(9)]
        public string FirmwareVersion { get; set; }

        [ProtoMember(10)]
        public string RMBVersion { get; set; }

        [ProtoMember(11)]
        public ulong SOFReleaseDate { get; set; }

        /// <summary>
        /// The ushort members here hold at most 65535.
        /// </summary>
        [ProtoMember(12)]
        public ushort MaxRangeTX { get; set; }

        [ProtoMember(13)]
        public ushort FFTSize { get; set; }

        [ProtoMember(14)]
        public ushort ADCSize { get; set; }

        [ProtoMember(15)]
        public string IP { get; set; }

        [ProtoMember(16)]
        public ushort Port { get; set; }

        [ProtoMember(17)]
        public byte MAC4 { get; set; }

        [ProtoMember(18)]
        public byte MAC5 { get; set; }

        [ProtoMember(19)]
        public string SubnetMask { get; set; }

        [ProtoMember(20)]
        public string DefaultGateway { get; set; }

        [ProtoMember(21)]
        public ushort EncoderMax { get; set; }

        [ProtoMember(22)]
        public ushort EncoderOffset { get; set; }

        [ProtoMember(23)]
        public string MACAddress { get; set; }

        [ProtoMember(24)]
        public ushort ExpectedPacketRate { get; set; }

        [ProtoMember(25)]
        public ushort ExpectedRotationFrequency { get; set; }
    }
}
