/*
 * Holds one module's run settings as a flat protobuf-net contract: tracker, config, logging,
 * process, application and host details. The IBloodhoundModule constructor copies the values once.
 * The parameterless constructor serves the deserializer, which fills the setters by tag.
 */
using System.Collections.Generic;
using ProtoBuf;
using Witness.Framework.Core.Protobuf.Interfaces.Modules;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Protobuf.Modules
{
    [ProtoContract]
    public class ProtobufBloodhoundModule : IProtobufBloodhoundModule
    {
        public ProtobufBloodhoundModule()
        {
        }

        public ProtobufBloodhoundModule(IBloodhoundModule module)
        {
            TrackerId = module.TrackerId;
            NoPiccadilly = module.NoPiccadilly;
            UseConfig = module.UseConfig;
            ConfigFileName = module.ConfigFileName;
            PiccadillyAddress = module.PiccadillyAddress;
            MulticastInterfaceIpAddress = module.MulticastInterfaceIpAddress;
            // The three logging flags are read from the source's LogCp members, and the contract
            // names drop that part. A rename on either side must keep this mapping intact.
            LogReports = module.LogCpReports;
            LogMessages = module.LogCpMessages;
            LogErrors = module.LogCpErrors;
            ProcessName = module.ProcessName;
            TrackerListenPort = module.TrackerListenPort;
            RestartDelayMs = module.RestartDelayMs;
            App = module.App;
            AppVersion = module.AppVersion;
            Name = module.Name;
            TraceModuleOutput = module.TraceModuleOutput;
            HostName = module.HostName;
            IPAddresses = module.IPAddresses;
            TelnetPort = module.TelnetPort;
            // UniqueId travels in its string form under tag 20, not as the source's own type.
            UniqueId = module.UniqueId.ToString();
        }

        /// <summary>
        /// Tags 1 to 20 follow declaration order here. Data already written is read back by tag, so
        /// a new member needs a new tag rather than a renumbering of the existing ones.
        /// </summary>
        [ProtoMember(1)]
        public int TrackerId { get; set; }

        [ProtoMember(2)]
        public bool NoPiccadilly { get; set; }

        [ProtoMember(3)]
        public bool UseConfig { get; set; }
        [ProtoMember(4)]
        public string ConfigFileName { get; set; }
        [ProtoMember(5)]
        public string PiccadillyAddress { get; set; }
        [ProtoMember(6)]
        public string MulticastInterfaceIpAddress { get; set; }
        [ProtoMember(7)]
        public bool LogReports { get; set; }
        [ProtoMember(8)]
        public bool LogMessages { get; set; }
        [ProtoMember(9)]
        public bool LogErrors { get; set; }

        [ProtoMember(10)]
        public string ProcessName { get; set; }
        /// <summary>
        /// TrackerListenPort is a ushort and so is limited to 0 to 65535, while TelnetPort below is
        /// an int.
        /// </summary>
        [ProtoMember(11)]
        public ushort TrackerListenPort { get; set; }
        [ProtoMember(12)]
        public int RestartDelayMs { get; set; }
        [ProtoMember(13)]
        public ApplicationTypes App { get; set; }
        [ProtoMember(14)]
        public string AppVersion { get; set; }
        [ProtoMember(15)]
        public string Name { get; set; }
        [ProtoMember(16)]
        public bool TraceModuleOutput { get; set; }
        [ProtoMember(17)]
        public string HostName { get; set; }
        /// <summary>
        /// IPAddresses is written as a repeated string field, with one entry per list item.
        /// </summary>
        [ProtoMember(18)]
        public List<string> IPAddresses { get; set; }
        [ProtoMember(19)]
        public int TelnetPort { get; set; }
        [ProtoMember(20)]
        public string UniqueId { get; set; }
    }
}
