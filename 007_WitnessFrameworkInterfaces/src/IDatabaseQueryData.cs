/*
 * Describes one database query: its type, its source and message ids, a time window, point and
 * track limits, and optional filters by area, section, rule, alarm, track, classification, threat,
 * log fields, lanes and radars. Nearly every filter is nullable or a list, so each can be left
 * without a value.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    public interface IDatabaseQueryData
    {
        DateTime QueryCreated { get; set; }

        DatabaseQueryType QueryType { get; set; }

        Guid QuerySourceId { get; set; }

        Guid QueryMessageId { get; set; }

        uint MaxPoints { get; set; }

        DateTime FromTime { get; set; }

        DateTime ToTime { get; set; }

        int? AreaId { get; set; }

        /// <summary>
        /// Single-value filters such as AreaId and RuleId sit beside list forms such as AreaIds and
        /// RuleIds; the interface itself does not say which one applies when both are set.
        /// </summary>
        int? SectionId {get; set;}        

        int? Status { get; set; }

        int? RuleId { get; set; }

        List<int> RuleIds { get; set; }

        List<int> AreaIds { get; set; }

        long? AlarmId { get; set; }

        int? MinTrackPoints { get; set; }

        int? MaxTrackPoints { get; set; }

        /// <summary>
        /// Each numeric filter is a Min, a Max and a QueryComparison, all nullable, so a bound or
        /// the comparison can be left out independently.
        /// </summary>
        double? SpeedMin { get; set; }
        double? SpeedMax { get; set; }
        QueryComparison? SpeedCondition { get; set; }

        double? SizeRangeMin { get; set; }
        double? SizeRangeMax { get; set; }
        QueryComparison? SizeRangeCondition { get; set; }

        double? SizeAzimuthMin { get; set; }
        double? SizeAzimuthMax { get; set; }
        QueryComparison? SizeAzimuthCondition { get; set; }

        double? SignalLevelMin { get; set; }
        double? SignalLevelMax { get; set; }
        QueryComparison? SignalLevelCondition { get; set; }

        double? WeightMin { get; set; }
        double? WeightMax { get; set; }
        QueryComparison? WeightCondition { get; set; }        

        ClassificationTypes? ClassificationType { get; set; }

        string SizeClassification { get; set; }

        bool ShowAllPoints { get; set; }

        LogType? LogType { get; set; }

        string Tag { get; set; }

        int? TrackId { get; set; }

        Guid? TrackUniqueId { get; set; }

        bool AnyAlarm { get; set; }

        int MaxTracks { get; set; }

        TrackSourceType? SourceType { get; set; }

        ThreatTypes? ThreatType { get; set; }

        LogSeverity? LogSeverity { get; set; }

        List<int> LaneIds { get; set; }

        Guid? SectionGuid { get; set; }

        List<int> RadarIds { get; set; }

        IncidentFilterType? IncidentFilterType { get; set; }
    }
}
