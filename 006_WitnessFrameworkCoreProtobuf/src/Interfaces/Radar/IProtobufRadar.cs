using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Protobuf.Interfaces.Radar
{
    /// <summary>
    /// Serialisable radar configuration: identity, network endpoint, range and offset settings,
    /// firmware, health thresholds and a packet filter area.
    /// </summary>
    public interface IProtobufRadar : IProtobuf
    {
		bool Enabled { get; set; }
		string AssetCode { get; set; }
		double Offset { get; set; }
		double OffsetDegrees { get; set; }
		double Range { get; set; }
        int Type { get; set; }
        IProtobufFirmware Firmware { get; set; }
        /// <summary>
        /// Status has only a getter, so code holding the interface can read it but never assign it.
        /// </summary>
        RadarStatus Status { get; }
		double RangeLineStep { get; set; }
		int RelayId { get; set; }
		IProtobufRadarThresholds HealthThresholds { get; set; }
		int VideoUpdateInterval { get; set; }
        IProtobufArea PacketFilterArea { get; set; }
        string InterfaceIPAddress { get; set; }
		string IPAddress { get; set; }
		int Port { get; set; }
		Guid UniqueId { get; set; }
		int ObjectId { get; set; }
		string Name { get; set; }
	}
}
