/*
 * Declares the small value sets used for detection modes, centroid choice, display choice, plot
 * merging, rule kinds, section direction and threshold output. Every enum here except
 * PlotMergingMode gives each member an explicit number, so reordering members does not change
 * their stored values.
 */
using System;
using System.Runtime.Serialization;

namespace Witness.Framework.Common.Enums
{
    public enum ATIDirectionalMode
    {
        None = 0,
        Unidirectional = 1,
        Bidirectional = 2
    }

    public enum CentroidModes
    {
        Weighted = 0,
        Intensity = 1,
        LeadingEdge = 2
    }

    public enum ContourMode
    {
        Off = 0,
        On = 1,
        Test = 2
    }

    public enum DetectionAreaTypes
    {
        ExclusionType = 0,
        PartialExclusionType = 1,
        TrackingType = 2
    }

    public enum OnScreenDisplay
    {
        Primary = 0,
        Secondary = 1
    }

    public enum PlotMergingMode
    {
        /// <summary>
        /// These values are implicit, running from None at 0 to ShapeDistance at 3, so inserting a
        /// member shifts every value after it.
        /// </summary>
        None,
        Azimuth,
        Distance,
        ShapeDistance
    }

    /// <summary>
    /// DataContract with EnumMember on each value lets a rule kind be serialized by member name;
    /// numbering starts at 2.
    /// </summary>
    [DataContract]
    public enum RuleTypes
    {
        [EnumMember]
        NumericRule = 2,

        [EnumMember]
        HistoricRule = 3,

        [EnumMember]
        CompoundRule = 4,

        [EnumMember]
        LaneChangeRule = 5,

        [EnumMember]
        TailGateRule = 6,

        [EnumMember]
        ApproachRule = 7,

        [EnumMember]
        SpeedRule = 8,

        [EnumMember]
        QueueRule = 9,

        [EnumMember]
        SectionSpeedRule = 10,

        [EnumMember]
        AreaMovementRule = 11
    }

    /// <summary>
    /// Marked as flags, so values can be combined with bitwise OR; None is the zero value.
    /// </summary>
    [Flags]
    public enum SectionDirection
    {
        None = 0,
        Upstream = 1,
        Downstream = 2,
        Both = 4
    }

    public enum ThresholdOutputValue
    {
        InputValue = 0,
        LevelAboveThreshold = -1,
        FullScale = 255
    }
}
