using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Protobuf.Interfaces.Radar
{
	/// <summary>
	/// Groups the six health thresholds kept per radar; ProtobufRadarThresholds is its protobuf-net
	/// implementation, with one tagged field for each.
	/// </summary>
	public interface IProtobufRadarThresholds : IProtobuf
	{
		IProtobufHealthThreshold TemperatureThreshold { get; set; }
		IProtobufHealthThreshold RotationThreshold { get; set; }
		IProtobufHealthThreshold PktRateThreshold { get; set; }
		IProtobufHealthThreshold PingThreshold { get; set; }
		IProtobufHealthThreshold SelfTestDriftGroup1 { get; set; }
		IProtobufHealthThreshold SelfTestDriftGroup2 { get; set; }
	}
}
