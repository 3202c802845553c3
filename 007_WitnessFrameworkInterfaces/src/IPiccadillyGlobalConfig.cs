#region References

using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

#endregion References

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IPiccadillyGlobalConfig
    /// </summary>
    public interface IPiccadillyGlobalConfig : ICloneable, IAuditable, IObjectBase
    {
        /// <summary>
        /// Type of product (ATC, CD, PERI, etc)
        /// </summary>
        /// <value>The product.</value>
        ProductMode ProductMode { get; set; }

        /// <summary>
        /// Use the new track filtering engine 
        /// </summary>
        /// <value>The track filter mode.</value>
        TrackFilterMode TrackFilterMode { get; set; }

        /// <summary>
        /// Gets or sets the edit time allowed.
        /// </summary>
        /// <value>The edit time allowed.</value>
        int EditTimeAllowedMin { get; set; }

        /// <summary>
        /// Gets or sets the max no of backup files kept.
        /// </summary>
        /// <value>The max no of backup files kept.</value>
        int MaxNoOfBackupFilesKept { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use outgoing track queue].
        /// </summary>
        /// <value><c>true</c> if [use outgoing track queue]; otherwise, <c>false</c>.</value>
        bool UseOutgoingTrackQueue { get; set; }

        /// <summary>
        /// Gets or sets the alarm active timeout.
        /// </summary>
        /// <value>The alarm active timeout.</value>
        int AlarmActiveTimeout { get; set; }

        /// <summary>
        /// Gets or sets the area active timeout warning.
        /// </summary>
        /// <value>The area active timeout warning.</value>
        int AreaActiveTimeoutWarning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [move camera on area timeout warning].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [move camera on area timeout warning]; otherwise, <c>false</c>.
        /// </value>
        bool MoveCameraOnAreaTimeoutWarning { get; set; }
        
        /// <summary>
        /// Gets or sets the save request timeout.
        /// </summary>
        /// <value>The save request timeout.</value>
        int SaveRequestTimeout { get; set; }

        /// <summary>
        /// Gets or sets the health alarm ignore period seconds
        /// </summary>
        /// <value>The ingore period in seconds</value>
        int HealthAlarmIgnorePeriod { get; set; }

        /// <summary>
        /// Gets or sets the DB settings.
        /// </summary>
        /// <value>The DB settings.</value>
        IPiccadillyDbSettings DbSettings { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [force alarm acknoledgement].
        /// </summary>
        /// <value><c>true</c> if [force alarm acknoledgement]; otherwise, <c>false</c>.</value>
        bool ForceAlarmAcknowledgement { get; set; }

        /// <summary>
        /// Gets or sets the auto acknowledge alarm timeout - 0 is no auto acknowledgement in Seconds
        /// </summary>
        /// <value>The auto acknowledge alarm timeout.</value>
        int AutoAcknowledgeAlarmTimeout { get; set; }

        /// <summary>
        /// Time in milliseconds to check for track - radar event state
        /// </summary>
        int RuleCheckPeriodMs { get; set; }

        /// <summary>
        /// Time in milliseconds to check for lane block stats and processing
        /// </summary>
        int LaneBlockRuleCheckPeriodMs { get; set; }

        /// <summary>
        /// Frequency to update Lane Block Statistics
        /// </summary>
        int UpdateLaneBlockStatsIntervalSecs { get; set; }

        /// <summary>
        /// Number of track IO tasks to keep in queue before flushing
        /// </summary>
        int TrackInputBufferSize { get; set; }

        /// <summary>
        /// Gets or sets the multicast connection - for all senders to connect to this address to send to piccadilly
        /// </summary>
        IConnectionProvider MultiCastConnection { get; set; }

        /// <summary>
        /// Time constant for the clutter map; larger values make it adapt more slowly.
        /// </summary>
        double ClutterMapTimeConstant { get; set; }

        /// <summary>
        /// Gets or sets whether Multi sensor correlation should be attempted
        /// </summary>
        /// <value><c>true</c> when [multi sensor correlation]; otherwise, <c>false</c>.</value>
        bool MultiSensorCorrelationEnabled { get; set; }

        /// <summary>
        /// Gets or sets whether Multi sensor correlation should happen from the same toipcsender different channel
        /// </summary>
        /// <value>for univeral sender configurations, should a track from a different channel correlate or not</value>
        bool MultiSensorCorrelationFromSameSenderDifferentChannel { get; set; }

        /// <summary>
        /// Gets or sets the max distance for Multi sensor correlation of tracks in meters
        /// </summary>
        /// <value>The distance for multi sensor correlation tracks.</value>
        double MultiSensorCorrelationDistance { get; set; }

        /// <summary>
        /// Gets or sets the max direction difference for Multi sensor correlation of tracks in degrees
        /// </summary>
        /// <value>The direction for multi sensor correlation.</value>
        double MultiSensorCorrelationDirection { get; set; }

        /// <summary>
        /// Gets or sets the max direction difference for Multi sensor correlation of tracks in meters/second
        /// </summary>
        double MultiSensorCorrelationSpeed { get; set; }

        /// <summary>
        /// Gets or sets how long it should take the track to move over the distance recorded in MultiSensorCorrelationDistance
        /// </summary>
        int MultiSensorCorrelationTime { get; set; }

        /// <summary>
        /// Gets or sets the number of items per quad for producing the sensor overlap map.
        /// 
        /// 16 is the smallest quad that should be used this can result in a very large number of
        /// quads for a large dataset - in a 20km dataset - 6 million quads.
        /// </summary>
        /// <value>The max items per quad for multi sensor.</value>
        int MultiSensorMaxItemsPerQuad { get; set; }

        /// <summary>
        /// Gets or sets the radar sevice period. (Hours)
        /// </summary>
        /// <value>The radar sevice period.</value>
        uint RadarSevicePeriod { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [raise alarm on service required].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [raise alarm on service required]; otherwise, <c>false</c>.
        /// </value>
        bool RadarSeviceNotification { get; set; }

        /// <summary>
        /// Gets or sets the sentinel PPI update period (Milliseconds).
        /// </summary>
        /// <value>The sentinel PPI update period.</value>
        uint SentinelPPIUpdatePeriod { get; set; }

        /// <summary>
        /// Gets or sets the console command path.
        /// </summary>
        /// <value>The console command path.</value>
        string ConsoleCommandPath { get; set; }

        /// <summary>
        /// List of profile options
        /// </summary>
        List<ISystemProfileOption> SystemProfiles { get; set; }

        /// <summary>
        /// Currently selected system profile
        /// </summary>
        int CurrentSystemProfileId { get; set; }

        /// <summary>
        /// Id of static sensor input that enables switching of the profiles
        /// </summary>
        int DefaultSystemProfileRelayInputId { get; set; }

        /// <summary>
        /// Turns traffic analysis on or off for the whole site.
        /// </summary>
        bool EnableTrafficAnalysis { get; set; }

        /// <summary>
        /// Gets or sets whether tracks and other temporal info should be exportable in local time (when Center's Time Zone is selected)
        /// </summary>
        bool ExportAsLocalTime { get; set; }

        /// <summary>
        /// Gets or sets preferred speed export units (mps or mph).
        /// </summary>
        SpeedUnits ExportSpeedUnit { get; set; }

        /// <summary>
        /// Classification models available to rules and tracks.
        /// </summary>
        List<IClassification> ClassificationModels { get; set; }

        /// <summary>
        /// Forces radar health checks to run even where they would otherwise be skipped.
        /// </summary>
        bool ForceRadarHealthCheck { get; set; }
    }
}
