/*
 * Holds the Piccadilly module's global settings: alarm and acknowledgement timing, rule check
 * periods, track input buffering, the multicast connection, multi-sensor correlation limits, radar
 * service settings, system profiles, export formatting, classification models and the nested
 * database settings. The constructor assigns start values. YAXErrorIfMissed attributes let YAXLib
 * fall back to a default when an element is missing, rather than fail. DbSettings is created
 * lazily on first read, and Clone makes a shallow copy that shares nested objects and lists with
 * the original.
 */
using System.Collections.Generic;
using Witness.Framework.Core;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.ConnectionProviders;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Config.Modules
{
    [YAXSerializeAs("GlobalConfig")]
    public class PiccadillyGlobalConfig : AuditableObject, IPiccadillyGlobalConfig
    {
        /// <summary>
        /// Backing field for DbSettings. It stays null until the getter runs or a value is
        /// assigned.
        /// </summary>
        private IPiccadillyDbSettings _dbSettings;

        /// <summary>
        /// Not every property gets a value here. RuleCheckPeriodMs, RadarSevicePeriod,
        /// RadarSeviceNotification and ClassificationModels keep their type defaults (0, 0, false
        /// and null) when the object is built in code rather than loaded.
        /// </summary>
        public PiccadillyGlobalConfig()
        {
            ProductMode = ProductMode.None;
            TrackFilterMode = TrackFilterMode.Red;
            EditTimeAllowedMin = 15;
            MaxNoOfBackupFilesKept = 300;
            UseOutgoingTrackQueue = false;
            AlarmActiveTimeout = 10;
            AreaActiveTimeoutWarning = 2;
            MoveCameraOnAreaTimeoutWarning = true;
            HealthAlarmIgnorePeriod = 3600;
            SaveRequestTimeout = 5;
            ForceAlarmAcknowledgement = false;
            AutoAcknowledgeAlarmTimeout = 0; //manual
            LaneBlockRuleCheckPeriodMs = 500;
            UpdateLaneBlockStatsIntervalSecs = 5;
            TrackInputBufferSize = 10000;
            // The multicast endpoint is built with a fixed group and port. The same port number is
            // the PiccadillyPort default in PiccadillyModule.
            MultiCastConnection = new EthernetConnectionProvider("239.69.69.69", 6317);
            ClutterMapTimeConstant = 0.9;
            MultiSensorCorrelationEnabled = false;
            MultiSensorCorrelationFromSameSenderDifferentChannel = false;
            MultiSensorCorrelationSpeed = 50;
            MultiSensorCorrelationDirection = 180;
            MultiSensorMaxItemsPerQuad = 30;
            MultiSensorCorrelationDistance = 30;
            MultiSensorCorrelationTime = 1000;
            SentinelPPIUpdatePeriod = 500;
            ConsoleCommandPath = @"C:\Program Files (x86)\Putty\putty.exe";
            SystemProfiles = new List<ISystemProfileOption>();
            CurrentSystemProfileId = -1;
            DefaultSystemProfileRelayInputId = 1;
            EnableTrafficAnalysis = false;
            ExportAsLocalTime = true;
            ExportSpeedUnit = SpeedUnits.KilometersPerHour;
            ForceRadarHealthCheck = false;
        }

        /// <summary>
        /// Written as an attribute of the GlobalConfig element rather than as a child element. None
        /// is used when the attribute is absent.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = ProductMode.None)]
        [YAXAttributeForClass]
        public ProductMode ProductMode { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = TrackFilterMode.Red)]
        public TrackFilterMode TrackFilterMode { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 15)]
        public int EditTimeAllowedMin { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 300)]
        public int MaxNoOfBackupFilesKept { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool UseOutgoingTrackQueue { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 10)]
        public int AlarmActiveTimeout { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 2)]
        public int AreaActiveTimeoutWarning { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool MoveCameraOnAreaTimeoutWarning { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 3600)]
        public int HealthAlarmIgnorePeriod { get; set; }
        
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 5)]
        public int SaveRequestTimeout { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool ForceAlarmAcknowledgement { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 1000)]
        public int RuleCheckPeriodMs { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 500)]
        public int LaneBlockRuleCheckPeriodMs { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 5)]
        public int UpdateLaneBlockStatsIntervalSecs { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 3000)]
        public int TrackInputBufferSize { get; set; }

        /// <summary>
        /// A missing element is ignored rather than raising an error, and no default value is named
        /// for it.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore)]
        public IConnectionProvider MultiCastConnection { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0.9)]
        public double ClutterMapTimeConstant { get; set; }


        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int AutoAcknowledgeAlarmTimeout { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool MultiSensorCorrelationEnabled { get; set; }
        /// <summary>
        /// These DefaultValue literals use d and u suffixes so that their types match the double
        /// and uint properties they stand for.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 30d)]
        public double MultiSensorCorrelationDistance { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 1000)]
        public int MultiSensorCorrelationTime { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 180d)]
        public double MultiSensorCorrelationDirection { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 50d)]
        public double MultiSensorCorrelationSpeed { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 10)]
        public int MultiSensorMaxItemsPerQuad { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool MultiSensorCorrelationFromSameSenderDifferentChannel { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 36U)]
        public uint RadarSevicePeriod { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool RadarSeviceNotification { get; set; }


        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 500u)]
        public uint SentinelPPIUpdatePeriod { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = @"C:\Program Files (x86)\Putty\putty.exe")]
        public string ConsoleCommandPath { get; set; }

        /// <summary>
        /// Each profile is written as a SystemProfile element. The constructor starts with an empty
        /// list, while a file without this element uses null as its default.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "SystemProfile")]
        public List<ISystemProfileOption> SystemProfiles { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = -1)]
        public int CurrentSystemProfileId { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 1)]
        public int DefaultSystemProfileRelayInputId { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool EnableTrafficAnalysis { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool ExportAsLocalTime { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = SpeedUnits.KilometersPerHour)]
        public SpeedUnits ExportSpeedUnit { get; set; }

        /// <summary>
        /// ClassificationModels gets no constructor value, so it is null on a new object and after
        /// loading a file without it. Callers need a null check before iterating.
        /// </summary>
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "ClassificationModel")]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public List<IClassification> ClassificationModels { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool ForceRadarHealthCheck { get; set; }


        /// <summary>
        /// The first read creates and stores a PiccadillyDbSettings, so the getter never returns
        /// null. Even after null is assigned through the setter, the next read replaces it with a
        /// fresh set of defaults.
        /// </summary>
        public IPiccadillyDbSettings DbSettings
        {
            get { return _dbSettings ?? (_dbSettings = new PiccadillyDbSettings()); }
            set { _dbSettings = value; }
        }

        /// <summary>
        /// Shallow copy: DbSettings, MultiCastConnection, SystemProfiles and ClassificationModels
        /// are shared by reference with the clone. A clone taken before DbSettings is first read
        /// copies the null field, so it and the original each create their own settings lazily.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        
    }
}
