/*
 * Builds a protobuf-net snapshot of a radar: its settings, status and identity, plus three
 * optional parts (firmware, health thresholds and a packet filter area), each converted to its own
 * contract type. An optional part is converted only when present, so an absent one stays null and
 * is left out of the message. The network address and port are taken only from an Ethernet
 * connection provider. The optional parts sit in private tagged fields behind interface-typed
 * properties.
 */
using System;
using ProtoBuf;
using Witness.Framework.Core.Protobuf.Interfaces;
using Witness.Framework.Core.Protobuf.Interfaces.Radar;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Protobuf.Radar
{
    [ProtoContract]
    public class ProtobufRadar : IProtobufRadar
    {
        /// <summary>
        /// Tags 7, 11 and 13 belong to these private fields. The matching properties carry no tag,
        /// so reshaping them does not alter the wire layout.
        /// </summary>
        [ProtoMember(7)]
        private ProtobufFirmware _firmware;

        [ProtoMember(11)]
        private ProtobufRadarThresholds _healthThresholds;

        [ProtoMember(13)]
        private ProtobufArea _packetFilterArea;

        public ProtobufRadar()
        {
        }

        public ProtobufRadar(IRadar radar)
        {
            Enabled = radar.Enabled;
            AssetCode = radar.AssetCode;
            Offset = radar.Offset;
            OffsetDegrees = radar.OffsetDegrees;
            Range = radar.Range;
            Type = radar.Type;

            // Each null check leaves a missing part as a null field instead of passing null to a
            // converter.
            if (radar.Firmware != null)
            {
                _firmware = new ProtobufFirmware(radar.Firmware);
            }

            Status = radar.Status;
            RangeLineStep = radar.RangeLineStep;
            RelayId = radar.RelayId;

            if (radar.HealthThresholds != null)
            {
                _healthThresholds = new ProtobufRadarThresholds(radar.HealthThresholds);
            }

            VideoUpdateInterval = radar.VideoUpdateInterval;

            if (radar.PacketFilterArea != null)
            {
                _packetFilterArea = new ProtobufArea(radar.PacketFilterArea);
            }

            InterfaceIPAddress = radar.InterfaceIPAddress;

            // For any other provider type, IPAddress stays null and Port stays 0.
            if (radar.ConnectionProvider is IEthernetConnectionProvider)
            {
                IPAddress = ((IEthernetConnectionProvider)radar.ConnectionProvider).Ip;
                Port = ((IEthernetConnectionProvider)radar.ConnectionProvider).Port;
            }

            // UniqueId stays a Guid here, unlike the string ids in the other contracts.
            UniqueId = radar.UniqueId;
            ObjectId = radar.ObjectId;
            Name = radar.Name;
        }

        [ProtoMember(1)]
        public bool Enabled { get; set; }

        [ProtoMember(2)]
        public string AssetCode { get; set; }

        [ProtoMember(3)]
        public double Offset { get; set; }

        [ProtoMember(4)]
        public double OffsetDegrees { get; set; }

        [ProtoMember(5)]
        public double Range { get; set; }

        [ProtoMember(6)]
        public int Type { get; set; }

        public IProtobufFirmware Firmware
        {
            get { return _firmware; }
            set { _firmware = value as ProtobufFirmware; }
        }

        /// <summary>
        /// Status has a private setter, so it is set only by the IRadar constructor or by the
        /// deserializer.
        /// </summary>
        [ProtoMember(8)]
        public RadarStatus Status { get; private set; }

        [ProtoMember(9)]
        public double RangeLineStep { get; set; }

        [ProtoMember(10)]
        public int RelayId { get; set; }
        public IProtobufRadarThresholds HealthThresholds
        {
            get { return _healthThresholds; }
            // The as-cast keeps only ProtobufRadarThresholds values; any other implementation is
            // stored as null.
            set { _healthThresholds = value as ProtobufRadarThresholds; }

        }

        [ProtoMember(12)]
        public int VideoUpdateInterval { get; set; }
        public IProtobufArea PacketFilterArea
        {
            get { return _packetFilterArea; }
            set { _packetFilterArea = value as ProtobufArea; }
        }

        [ProtoMember(14)]
        public string InterfaceIPAddress { get; set; }
        [ProtoMember(15)]
        public string IPAddress { get; set; }

        [ProtoMember(16)]
        public int Port { get; set; }

        [ProtoMember(17)]
        public Guid UniqueId { get; set; }

        [ProtoMember(18)]
        public int ObjectId { get; set; }

        [ProtoMember(19)]
        public string Name { get; set; }
    }
}
