using Witness.Framework.Core.Protobuf.Interfaces.Health;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Protobuf.Interfaces.Radar
{
	/// <summary>
	/// Serialisable threshold for one HealthType: a MinValue to MaxValue band, integer allowances
	/// for the warn, alarm and clear states, and the linked health reading.
	/// </summary>
	public interface IProtobufHealthThreshold : IProtobuf
	{
		HealthType ThresholdType { get; set; }
		double MinValue { get; set; }
		double MaxValue { get; set; }
		int WarnAllowance { get; set; }
		int AlarmAllowance { get; set; }
		int ClearAllowance { get; set; }
        IProtobufHealthInfo HealthInfo { get; set; }
	}
}
