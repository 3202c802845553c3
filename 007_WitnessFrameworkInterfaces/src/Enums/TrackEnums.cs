using System;

namespace Witness.Framework.Interfaces.Enums
{
    #region tracks

    /// <summary>
    /// Threat level of a track or alarm. Ordered by rising severity, so Max() gives the worst.
    /// </summary>
    public enum ThreatTypes
    {
        None,
        Unknown,
        Undefined,
        Authorised,
        Friend,
        Warning,
        Threat
    }

    /// <summary>
    /// Life-cycle state of a track.
    /// </summary>
    public enum TrackStatus
    {
        New,
        Updated,
        Confirmed,
        Lost,
        Dropped,
        Deleted,
        Expired,
        Disappeared
    }

    /// <summary>
    /// Flags carried by a track; the ICD001 TrackCommand sends them as an integer.
    /// </summary>
    [Flags]
    public enum TrackFlags
    {
        Confirmed = 0x1,
        Coasted = 0x2,
        Panel = 0x4,
        Sentinel = 0x8,
        NeedsSentinel = 0x10,
        NoClassification = 0x20,
        NotAvailableForViewer = 0x40
    }

    /// <summary>
    /// How a track update applies; tested member by member with a bitwise and.
    /// </summary>
    [Flags]
    public enum TrackUpdateMode
    {
        Override = 0x1,
        Tag = 0x2
    }

    public enum TrackSourceType
    {
    }

    public enum TrackFilterMode
    {
        Red
    }

    #endregion tracks

    #region trackers

    public enum TrackerTypes
    {
        PanelTracker,
        TrackerBase
    }

    public enum TrackerConnectionTypes
    {
        Client
    }

    public enum TrackerErrorCodes
    {
    }

    #endregion trackers

    #region alarms

    public enum AlarmSourceType
    {
        Rule,
        FenceRule,
        Circuit,
        Health,
        SystemHealth,
        System,
        Highway
    }

    public enum FollowObjectStatus
    {
        Normal,
        Lost
    }

    public enum TimeRestrictionTypes
    {
        ShowAlways,
        True
    }

    public enum AnchorShapeType
    {
    }

    #endregion alarms
}

namespace Witness.Framework.Interfaces
{
    #region cameras and areas

    public enum CameraModes
    {
        ManualOverride
    }

    /// <summary>
    /// What moved a camera.
    /// </summary>
    public enum CameraMoveSourceType
    {
        Auto,
        Manual,
        Relative,
        Stationary,
        Track
    }

    public enum EncryptionTypes
    {
        AESGCM,
        AESCBC,
        BlowfishCBC
    }

    public enum AreaTypes
    {
    }

    #endregion cameras and areas
}

namespace Witness.Framework.Interfaces.Enums
{
    /// <summary>
    /// State of a WCF connection to the server.
    /// </summary>
    public enum WCFConnectionState
    {
        Connected,
        Disconnected,
        Trying,
        Pending,
        Faulted,
        Faulting,
        Recovering
    }
}
