/*
 * Serialisable view of a Bloodhound module. It carries the tracker and config settings of
 * IBloodhoundModule, without TrackerSecureComms or ConfigDump and with log flags named without the
 * Cp prefix. It also adds the running application's identity and network presence: type, version,
 * name, host name, IP addresses, telnet port and unique id.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Protobuf.Interfaces.Modules
{
    public interface IProtobufBloodhoundModule : IProtobuf
    {
        int TrackerId { get; set; }
        bool NoPiccadilly { get; set; }
        bool UseConfig { get; set; }
        string ConfigFileName { get; set; }
        string PiccadillyAddress { get; set; }
        string MulticastInterfaceIpAddress { get; set; }
        bool LogReports { get; set; }
        bool LogMessages { get; set; }
        bool LogErrors { get; set; }
        string ProcessName { get; set; }
        ushort TrackerListenPort { get; set; }
        int RestartDelayMs { get; set; }
        ApplicationTypes App { get; set; }
        string AppVersion { get; set; }
        string Name { get; set; }
        bool TraceModuleOutput { get; set; }
        string HostName { get; set; }
        List<string> IPAddresses { get; set; }
        int TelnetPort { get; set; }
        string UniqueId { get; set; }
    }
}
