/*
 * Configuration contract for a Bloodhound module, built on IModuleConfig rather than IProtobuf; it
 * adds TrackerSecureComms and ConfigDump, which the protobuf counterpart lacks, and names its log
 * flags with a Cp prefix.
 */
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Protobuf.Interfaces.Modules
{
	public interface IBloodhoundModule : IModuleConfig
	{
		int TrackerId { get; set; }
		bool NoPiccadilly { get; set; }
		bool UseConfig { get; set; }
		bool TrackerSecureComms { get; set; }
		string ConfigFileName { get; set; }
		string PiccadillyAddress { get; set; }
		string MulticastInterfaceIpAddress { get; set; }
		bool LogCpReports { get; set; }
		bool LogCpMessages { get; set; }
		bool LogCpErrors { get; set; }
		string ProcessName { get; set; }
		ushort TrackerListenPort { get; set; }
		int RestartDelayMs { get; set; }
		bool ConfigDump { get; set; }
	}
}
