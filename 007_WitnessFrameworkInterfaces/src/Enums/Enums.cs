using Witness.Framework.Interfaces.Common;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Witness.Framework.Interfaces.Enums
{
    #region commands

    public enum RadarConsoleConnectionType
    {
        None,
        Telnet,
        SSH,
        RawConsole
    }

    #endregion commands

    #region tracker

    /// <summary>
    /// WGS84 is 0, so an unset value defaults to it.
    /// </summary>
    public enum PositionGridReference
    {
        WGS84 = 0,
        SWEREF99,
        RT90,
    }

    /// <summary>
    /// Flags: Any combines Default and Reverse, so test it with HasFlag, not equality.
    /// </summary>
    [Flags]
    public enum CrossingDirection
    {
        None = 0x0,

        Default = 0x1,

        Reverse = 0x2,

        Any = Default | Reverse
    }

    [DataContract]
    public enum HideAction
    {
        [EnumMember]
        Never,

        [EnumMember]
        IfBroken,

        [EnumMember]
        IfNotBroken,

        [EnumMember]
        Always,
    }

    #endregion tracker

    #region database

    /// <summary>
    /// IsBetween and IsOutside take two bounds; the other comparisons take one.
    /// </summary>
    public enum QueryComparison
    {
        IsSmallerThan,
        IsSmallerThanOrEqualTo,
        IsGreaterThan,
        IsGreaterThanOrEqualTo,
        IsEqualTo,
        IsDifferentTo,
        IsBetween,
        IsOutside
    }

    public enum DbStatusType
    {
        Stopped,
        Initialising,
        Initialised,
        Fault
    }

    public enum DatabaseQueryType
    {
        Track,
        Incident,
        IncidentRt,
        FalseAlarm,
        LostTracks,
        CountClassify
    }

    #endregion database

    #region system

    /// <summary>
    /// All is set to 100 so that new application types can be added before it without shifting the
    /// value.
    /// </summary>
    [DataContract]
    public enum ApplicationTypes
    {
        [EnumMember]
        Unknown,

        [EnumMember]
        Sentinel,

        [EnumMember]
        Cyclops,

        [EnumMember]
        Canary,

        [EnumMember]
        Piccadilly,

        [EnumMember]
        Bloodhound,

        [EnumMember]
        Foxhound,

        [EnumMember]
        Vault,

        [EnumMember]
        All = 100
    }

    [DataContract]
    public enum ConnectionProviderTypes
    {

        /// <summary>
        /// Each member carries EnumFilter, which marks whether it applies to trackers, cameras or
        /// both; None and Serial are camera-only.
        /// </summary>
        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        None,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Tracker | Enums.EnumFilterTypes.Camera)]
        Ethernet,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        Serial,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        VipX,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Tracker)]
        Witness,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        Flir,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        Intellibus,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        PelcoIP,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        Genetec,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        Vision360IP,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        Onvif,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        HiKVision,

        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Camera)]
        Milestone,
        [EnumMember, EnumFilter(Filter = Enums.EnumFilterTypes.Tracker)]
        Bloodhound
    }

    /// <summary>
    /// Members without values are numbered in order from Custom = 0, so inserting a member
    /// renumbers every value after it.
    /// </summary>
    [DataContract]
    public enum ProtocolTypes
    {
        /// <summary>
        /// Defines a custom interop protocol
        /// </summary>
        [EnumMember]
        Custom = 0,
        /// <summary>
        /// Defines an Open Camera Protocol interop protocol
        /// </summary>
        [EnumMember]
        OCP,
        /// <summary>
        /// Defines a Pelco D protocol
        /// </summary>
        [EnumMember]
        PelcoD,
        /// <summary>
        /// Defines a Pelco P protocol
        /// </summary>
        [EnumMember]
        PelcoP,

        [EnumMember]
        Flir,

        [EnumMember]
        Intellibus,

        [EnumMember]
        PelcoIP,

        [EnumMember]
        DualSec,

        [EnumMember]
        Jvc,

        [EnumMember]
        Vision360,

        [EnumMember]
        Onvif,

        [EnumMember]
        HiKVision,

        [EnumMember]
        Milestone

    }

    /// <summary>
    /// Unhealthy is 0, so a default value reads as unhealthy, not unknown.
    /// </summary>
    public enum HealthStatus
    {
        Unhealthy,
        Warning,
        Healthy,
        Unknown
    }

    public enum HealthType
    {
        PingTime,
        Temperature,
        PacketRate,
        Rotation,
        SelfTestGroup1,
        SelfTestGroup2,
        Connection,
        Disk,
        CPU,
        Memory,
    }

    /// <summary>
    /// Defines the controller running state
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Retrying,
        Disconnecting
    }

    /// <summary>
    /// Any is -1, all bits set, so it matches every classification; Unclassified is 0 and cannot be
    /// tested with HasFlag.
    /// </summary>
    [Flags]
    [DataContract]
    public enum ClassificationTypes
    {
        [EnumMember]
        Any = -1,

        [EnumMember]
        Unclassified = 0,

        [EnumMember]
        Vehicle = 0x1,

        [EnumMember]
        Person = 0x2,

        [EnumMember]
        Debris = 0x4,

        [EnumMember]
        Aeroplane = 0x8,

        [EnumMember]
        Boat = 0x10,

        /// <summary>
        /// A stopped object, as a highway rule classifies it.
        /// </summary>
        [EnumMember]
        Stop = 0x20
    }

    /// <summary>
    /// Flags, so Tracker | Camera marks a member that applies to both.
    /// </summary>
    [Flags]
    public enum EnumFilterTypes
    {
        Tracker = 0x1,

        Camera = 0x2
    }

    public enum IncidentFilterType
    {
        Both,
        Health,
        Rule
    }

    /// <summary>
    /// Defines ausage mode of an AlarmObject.
    /// </summary>
    [DataContract]
    public enum AlarmType
    {
        [EnumMember]
        None,
        /// <summary>
        /// Defines that an alarm object only is used to follow other alarm object.
        /// </summary>
        [EnumMember]
        Follow,
        /// <summary>
        /// Defines that an alarm object send out alarm.
        /// </summary>
        [EnumMember]
        Alarm,
        /// <summary>
        /// Defines that an alarm object both send out alarm and used to follow other alarm object.
        /// </summary>
        [EnumMember]
        AlarmAndFollow,
        /// <summary>
        /// Defines that an alarm object reports interference rather than a target.
        /// </summary>
        [EnumMember]
        Interference,

    }

    /// <summary>
    /// Defines the available alarm priority for an alarm object.
    /// </summary>
    [DataContract]
    public enum AlarmPriority
    {
        /// <summary>
        /// Signed values centred on Medium = 0, so priorities compare numerically.
        /// </summary>
        [EnumMember]
        None = -3,

        [EnumMember]
        Lowest = -2,

        [EnumMember]
        Low = -1,

        [EnumMember]
        Medium = 0,

        [EnumMember]
        High = 1,

        [EnumMember]
        Highest = 2,
    }

    /// <summary>
    /// Defines the state types that an alarm object can have.
    /// </summary>
    [DataContract]
    public enum AlarmStateTypes
    {
        [EnumMember]
        AlarmOff,
        [EnumMember]
        AlarmOn,
        /// <summary>
        /// Defines that an alarm object has been dismissed by the user
        /// </summary>
        [EnumMember]
        Dismissed,                          // dismissed action sets to AlarmOff while undismissed action sets it back to AlarmOn
    }

    /// <summary>
    /// Defines alarm behavior types.
    /// </summary>
    [DataContract]
    public enum BehaviourTypes
    {
        [EnumMember]
        None,
        [EnumMember]
        Closest,
        [EnumMember]
        Oldest,
        [EnumMember]
        PriorityClosest,
        [EnumMember]
        PriorityOldest
    }

    /// <summary>
    /// Container to hold the various filter types which can apply to a behaviour
    /// </summary>
    [DataContract]
    public enum BehaviourFilterType
    {
        /// <summary>
        /// No filter to be applied
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// Classifications of tracked targets are used
        /// </summary>
        [EnumMember]
        Classification,

        /// <summary>
        /// Processing priorities of tracked targets are used
        /// </summary>
        [EnumMember]
        Priority
    }

    [DataContract]
    public enum LogType
    {
        [EnumMember]
        None,
        [EnumMember]
        Alarm,
        [EnumMember]
        System,
        [EnumMember]
        User,
        [EnumMember]
        Sensor,
        [EnumMember]
        Audit
    }


    public enum LogMessageType
    {
        General,
        Security,
        Connection,
        Configuration,
        Interop,
        Communication,
        AlarmTrace
    }

    /// <summary>
    /// Flags: a message can go to several destinations at once.
    /// </summary>
    [Flags]
    [DataContract]
    public enum LogDestination
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        SystemEvent = 1,
        [EnumMember]
        DbLog = 2,
        [EnumMember]
        Module = 4
    }


    [DataContract]
    public enum LogSeverity
    {
        [EnumMember]
        Information,
        [EnumMember]
        Warning,
        [EnumMember]
        Threat,
        [EnumMember]
        Success,
        [EnumMember]
        Failure,
        [EnumMember]
        Error,

        [EnumMember]
        None
    }

    public enum RuleSubType
    {
        Default,
        Stopped,
        Slow,
        Debris,
        Reversing,
        Queue,
        Speeding,
        AccelerationOrDeceleration,
        InsufficientDistance
    }


    /// <summary>
    /// Flags: a section can carry several states at once.
    /// </summary>
    [Flags]
    public enum SectionFlag
    {
        None = 0x0,

        Queueing = 0x1,

        Alarming = 0x2,

        AutoQueueing = 0x4,

        HeavyTraffic = 0x8
    }

    /// <summary>
    /// Repeat modes a schedule can have
    /// </summary>
    [DataContract]
    public enum ScheduleRepeatMode
    {
        [EnumMember]
        Once,
        [EnumMember]
        Daily,
        [EnumMember]
        Weekly,
        [EnumMember]
        Monthly
    }

    #endregion system

    #region radar

    /// <summary>
    /// Off and Disabled are separate members; Off comes after High, not first.
    /// </summary>
    public enum ClutterControl
    {
        Disabled,
        Low,
        Medium,
        High,
        Off,
    }

    public enum DistSource
    {
        Processed,
        Raw,
        ClutterMap,
        ClutterMapFile,
        SituationalAwareness
    }

    [DataContract]
    public enum CommandResultStatus
    {
        [EnumMember]
        Success,
        [EnumMember]
        SuccessWithData,
        [EnumMember]
        ErrorWithData
    }

    /// <summary>
    /// Stored as a byte.
    /// </summary>
    [DataContract]
    public enum ServiceUpdateAction : byte
    {
        [EnumMember]
        Add,

        [EnumMember]
        Update,

        [EnumMember]
        Delete
    }

    [DataContract]
    public enum PanelRadarMode : byte
    {
        [EnumMember]
        Normal,
        [EnumMember]
        Alignment,
        [EnumMember]
        Simulation
    }

    /// <summary>
    /// Both is 15, not 2, so do not take it as the sum of the other two.
    /// </summary>
    public enum PanelTrackingDirection
    {
        Approaching,
        Receding,
        Both = 15
    }

    #endregion radar

    #region general

    [DataContract]
    public enum ConnectionStatus : byte
    {
        [EnumMember]
        Offline = 0,
        [EnumMember]
        Warning = 1,
        [EnumMember]
        Online = 2,
        [EnumMember]
        NotTested = 3,
    }

    public enum ModuleInfoType
    {
        Module,
        Tracker,
        Radar,
        CanaryPlugin,
        Database,
    }

    public enum ExportType
    {
        Incidents,
        CountClassify,
    }

    [DataContract]
    public enum EditModeUpdate
    {
        [EnumMember]
        Lock,
        [EnumMember]
        Unlock,
        [EnumMember]
        ForceUnlock
    }

    public enum CarriageWayOperatingModes
    {
        Normal,
        Maintenance,
        Contraflow,
        MaintenanceWithPedestrian
    }


    public enum DbSavingMode
    {
        None,
        /// <summary>
        /// Only user and system <see cref="LogType"/> alarms are saved
        /// </summary>
        LogOnly,
        /// <summary>
        /// Only alarm <see cref="LogType"/> alarms are saved
        /// </summary>
        IncidentOnly,
        /// <summary>
        /// All <see cref="LogType"/> alarms are saved
        /// </summary>
        SaveAll
    }

    public enum ProductMode
    {
        None = 0,
        AdvanceGuard = 1,
        ClearWay = 2,
        Marine = 3,
        Land = 4,
    }

    public enum SpeedUnits
    {
        MetresPerSecond,
        MilesPerHour,
        KilometersPerHour,
        Knots
    }

    /// <summary>
    /// Each facility code is shifted left by 3 so that a severity (0 to 7) fits in the low bits;
    /// Local0 is 16 &lt;&lt; 3 = 128, and with Err (3) the priority is 131.
    /// </summary>
    public enum SyslogFacility : ushort
    {
        Kern = 0,
        User = 1 << 3,
        Mail = 2 << 3,
        Daemon = 3 << 3,
        Auth = 4 << 3,
        Syslog = 5 << 3,
        Lpr = 6 << 3,
        News = 7 << 3,
        Uucp = 8 << 3,
        Cron = 9 << 3,
        Authpriv = 10 << 3,
        Ftp = 11 << 3,

        Local0 = 16 << 3,
        Local1 = 17 << 3,
        Local2 = 18 << 3,
        Local3 = 19 << 3,
        Local4 = 20 << 3,
        Local5 = 21 << 3,
        Local6 = 22 << 3,
        Local7 = 23 << 3
    }

    /// <summary>
    /// Severity values go in the low 3 bits that SyslogFacility leaves free.
    /// </summary>
    public enum SyslogPriority : ushort
    {
        // Severities
        Emerg = 0,          // Emergency: system is unusable      
        Alert = 1,          // Alert: action must be taken immediately
        Crit = 2,           // Critical: critical conditions       
        Err = 3,            // Error: error conditions       
        Warning = 4,        // Warning: warning conditions        
        Notice = 5,         // Notice: normal but significant condition       
        Info = 6,           // Informational: informational messages       
        Debug = 7,          // Debug: debug-level messages        
    }

    #endregion general

    #region logs

    /// <summary>
    /// Ordered by severity, so a level check can use &gt;=; Off (6) is above every level.
    /// </summary>
    public enum LogLevel
    {
        Trace = 0,

        Debug = 1,

        Info = 2,

        Warn = 3,

        Error = 4,

        Fatal = 5,

        Off = 6,
    }

    #endregion logs
}
