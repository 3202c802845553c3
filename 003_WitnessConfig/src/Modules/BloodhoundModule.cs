/*
 * Settings for one Bloodhound module, written and read by YAXLib under the element name
 * BloodhoundModule. The parameterless constructor supplies defaults for a new entry. The second
 * constructor copies a protobuf message into the same shape. Several properties carry
 * YAXErrorIfMissed defaults, so older files that lack them still load with the same values the
 * constructor would set. CompareTo orders modules by UniqueId.
 */
using System;
using Witness.Framework.Core.Protobuf.Interfaces.Modules;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Config.Modules
{
    [YAXSerializeAs("BloodhoundModule")]
    public class BloodhoundModule : ModuleBase, IBloodhoundModule, IComparable
    {
        public BloodhoundModule()
        {
            App = ApplicationTypes.Bloodhound;
            Name = "Galvaza Bloodhound 1";
            TrackerId = 1;
            NoPiccadilly = false;
            UseConfig = false;
            ConfigFileName = "SPxP127Server.rpi";
            PiccadillyAddress = "localhost";
            MulticastInterfaceIpAddress = "0.0.0.0";
            ProcessName = "cptracker";
            RestartDelayMs = 5000;
            TrackerListenPort = 48554;
            TrackerSecureComms = false;
            LogCpReports = true;
            LogCpMessages = true;
            LogCpErrors = true;
            ConfigDump = false;
        }

        /// <summary>
        /// TrackerSecureComms and ConfigDump are not copied from the message and stay false. The
        /// message fields LogReports, LogMessages and LogErrors feed the LogCp properties.
        /// </summary>
        public BloodhoundModule(IProtobufBloodhoundModule module)
        {
            TrackerId = module.TrackerId;
            NoPiccadilly = module.NoPiccadilly;
            UseConfig = module.UseConfig;
            ConfigFileName = module.ConfigFileName;
            PiccadillyAddress = module.PiccadillyAddress;
            MulticastInterfaceIpAddress = module.MulticastInterfaceIpAddress;
            LogCpReports = module.LogReports;
            LogCpMessages = module.LogMessages;
            LogCpErrors = module.LogErrors;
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

            // Guid.Parse throws FormatException for text that is not a Guid and
            // ArgumentNullException for null, so a bad id fails the whole construction.
            UniqueId = Guid.Parse(module.UniqueId);
        }

        private Guid RadarId { get; set; }
  
        public int TrackerId { get; set; }
        /// <summary>
        /// If no piccadilly is set to true, TrackerPort is expected to be set
        /// </summary>
        public bool NoPiccadilly { get; set; }

        public bool UseConfig { get; set; }

        /// <summary>
        /// Files without this attribute load it as false.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool TrackerSecureComms { get; set; }

        public string ConfigFileName { get; set; }

        public string PiccadillyAddress { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = "0.0.0.0")]
        public string MulticastInterfaceIpAddress { get; set; }

        /// <summary>
        /// Used to indicate CP logging of reports
        /// </summary>
        [YAXAttributeForClass]
        public bool LogCpReports { get; set; }
        /// <summary>
        /// Used to indicate CP logging of messages
        /// </summary>
        [YAXAttributeForClass]
        public bool LogCpMessages { get; set; }
        /// <summary>
        /// Used to indicate CP logging of errors
        /// </summary>
        [YAXAttributeForClass]
        public bool LogCpErrors { get; set; }

        /// <summary>
        /// The CP application process name
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = "cptracker")]
        public string ProcessName { get; set; }

        /// <summary>
        /// Config Port
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = (UInt16)48554)]
        public UInt16 TrackerListenPort { get; set; }

        /// <summary>
        /// System restart delay in milliseconds
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 5000)]
        public int RestartDelayMs { get; set; }

        /// <summary>
        /// Missing from older files loads as false. The protobuf constructor never sets it.
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool ConfigDump { get; set; }

        /// <summary>
        /// Returns Name, which can be null for an instance built from a message whose Name is null.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Ordering uses UniqueId only, not Name. A null argument returns -1, which places this
        /// instance before null. A non-Bloodhound argument makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return -1;

            var module = (BloodhoundModule)obj;

            return UniqueId.CompareTo(module.UniqueId);
        }
    }
}
