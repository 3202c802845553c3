using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Protobuf.Interfaces.Radar
{
	/// <summary>
	/// Pairs a radar's string identifier with its firmware description.
	/// </summary>
	public interface IProtobufRadarFirmwareMessage : IProtobuf
	{
		string RadarId { get; set; }
		IProtobufFirmware Firmware { get; set; }
	}
}
