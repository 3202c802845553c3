/*
 * Carries the parameters of one database query: its creation time, type, source and message ids,
 * and a time window. It also holds area, section, rule and alarm filters, plus track filters on
 * point count, speed, size, signal level, weight, classification, source, threat and log details.
 * Most filters are nullable or lists, so each can be left unset. Speed, both size measures, signal
 * level and weight each come as a minimum, a maximum and a QueryComparison condition.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    public class DatabaseQueryData : IDatabaseQueryData
    {
        #region Properties
        
        /// <summary>
        /// List filters such as AreaIds, RuleIds, LaneIds and RadarIds are not created here and
        /// stay null. FromTime and ToTime stay at DateTime.MinValue, and MaxTracks stays at 0,
        /// until they are set.
        /// </summary>
        public DatabaseQueryData()
        {
            MinTrackPoints = 1;
            MaxTrackPoints = 0;
            MaxPoints = 5000;
        }

        #region Common Database Query Properties
        public DateTime QueryCreated { get; set; }
        public DatabaseQueryType QueryType { get; set; }

        public Guid QuerySourceId { get; set; }

        public Guid QueryMessageId { get; set; }
        /// <summary>
        /// Unsigned, so the point limit can't be negative; it starts at 5000.
        /// </summary>
        public uint MaxPoints { get; set; }
        #endregion

        #region Time Limit

        /// <summary>
        /// Min time (UTC) for the query
        /// </summary>
        public DateTime FromTime { get; set; }

        /// <summary>
        /// Max time (UTC) for the query
        /// </summary>
        public DateTime ToTime { get; set; }

        #endregion
        #region Area/Lane Filter Properties

        public int? AreaId { get; set; }
        public int? SectionId { get; set; }

        public int? Status { get; set; }
        public int? RuleId { get; set; }

        /// <summary>
        /// RuleIds and AreaIds sit beside the single nullable RuleId and AreaId, so a query can
        /// name one id, several, or none.
        /// </summary>
        public List<int> RuleIds { get; set; }

        public List<int> AreaIds { get; set; }

        public long? AlarmId { get; set; }

        #endregion

        #region Track Filters

        public int? MinTrackPoints { get; set; }
        public int? MaxTrackPoints { get; set; }

        /// <summary>
        /// Speed in mps
        /// </summary>
        public double? SpeedMin { get; set; }

        /// <summary>
        /// All three parts of each Min, Max and Condition group are nullable, so any part can be
        /// left out independently.
        /// </summary>
        public double? SpeedMax { get; set; }

        public QueryComparison? SpeedCondition { get; set; }

        /// <summary>
        /// Range in m
        /// </summary>
        public double? SizeRangeMin { get; set; }

        public double? SizeRangeMax { get; set; }

        public QueryComparison? SizeRangeCondition { get; set; }

        /// <summary>
        /// Azimuth in m
        /// </summary>
        public double? SizeAzimuthMin { get; set; }

        public double? SizeAzimuthMax { get; set; }

        public QueryComparison? SizeAzimuthCondition { get; set; }

        /// <summary>
        /// Signal level in db
        /// </summary>
        public double? SignalLevelMin { get; set; }

        public double? SignalLevelMax { get; set; }

        public QueryComparison? SignalLevelCondition { get; set; }

        /// <summary>
        /// Weight in kg
        /// </summary>
        public double? WeightMin { get; set; }

        public double? WeightMax { get; set; }

        public QueryComparison? WeightCondition { get; set; }

        public ClassificationTypes? ClassificationType { get; set; }

        public string SizeClassification { get; set; }

        public bool ShowAllPoints { get; set; }

        public LogType? LogType { get; set; }

        public string Tag { get; set; }

        public int? TrackId { get; set; }

        /// <summary>
        /// TrackId and TrackUniqueId are both nullable, so a query can pick out one track by either
        /// id, or by neither.
        /// </summary>
        public Guid? TrackUniqueId { get; set; }

        public bool AnyAlarm { get; set; }

        public int MaxTracks { get; set; }

        public TrackSourceType? SourceType { get; set; }

        public ThreatTypes? ThreatType { get; set; }

        public LogSeverity? LogSeverity { get; set; }

        public List<int> LaneIds { get; set; }

        public Guid? SectionGuid { get; set; }

        public List<int> RadarIds { get; set; }

        public IncidentFilterType? IncidentFilterType { get; set; }
        #endregion
        
        #endregion
    }
}
