using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Protobuf.Interfaces.Radar
{
	/// <summary>
	/// Serialisable description of a radar unit's hardware and firmware: serial numbers, model and
	/// mode, version strings, network settings, and encoder and rate expectations.
	/// </summary>
	public interface IProtobufFirmware : IProtobuf
	{
		ushort SerialNo { get; set; }
		RadarModels RadarType { get; set; }
		RadarMode Mode { get; set; }
		/// <summary>
		/// The date fields here are carried as ulong rather than DateTime.
		/// </summary>
		ulong BuildDate { get; set; }
		ulong ServiceDate { get; set; }
		ulong FrontEndSerial { get; set; }
		ushort AASerial { get; set; }
		ushort ADSerial { get; set; }
		string FirmwareVersion { get; set; }
		string RMBVersion { get; set; }
		ulong SOFReleaseDate { get; set; }
		ushort MaxRangeTX { get; set; }
		ushort FFTSize { get; set; }
		ushort ADCSize { get; set; }
		string IP { get; set; }
		ushort Port { get; set; }
		/// <summary>
		/// MAC4 and MAC5 are single bytes, held beside the full MACAddress string.
		/// </summary>
		byte MAC4 { get; set; }
		byte MAC5 { get; set; }
		string SubnetMask { get; set; }
		string DefaultGateway { get; set; }
		ushort EncoderMax { get; set; }
		ushort EncoderOffset { get; set; }
		string MACAddress { get; set; }
		ushort ExpectedPacketRate { get; set; }
        ushort ExpectedRotationFrequency { get; set; }
	}
}
