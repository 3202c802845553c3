/*
 * Declares WCF data contracts for lane block notifications. They cover a lane block with the
 * update action applied to it, a lane block statistics snapshot, count-classify data for a time
 * period, and a camera facing update.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces;
  using Witness.Framework.Interfaces.Common;
  using Witness.Framework.Interfaces.Enums;

  [DataContract]
  public class LaneBlockUpdatedEventArgs : EventArgs
  {
    public LaneBlockUpdatedEventArgs(ILaneBlock laneBlock, ServiceUpdateAction action)
    {
      this.LaneBlock = laneBlock;
      this.Action = action;
    }

    [DataMember]
    public ILaneBlock LaneBlock { get; set; }

    [DataMember]
    public ServiceUpdateAction Action { get; set; }
  }

  [DataContract]
  public class LaneBlockStatsUpdatedEventArgs : EventArgs
  {
    public LaneBlockStatsUpdatedEventArgs(ILaneBlockStatistics laneBlockStats)
    {
      this.LaneBlockStats = laneBlockStats;
    }

    [DataMember]
    public ILaneBlockStatistics LaneBlockStats { get; set; }
  }

  /// <summary>
  /// Start and End mark the period that CountClassifyData covers; the constructor does not check
  /// that Start comes before End.
  /// </summary>
  [DataContract]
  public class LaneBlockCountClassifyUpdatedEventArgs : EventArgs
  {
    public LaneBlockCountClassifyUpdatedEventArgs(DateTime start, DateTime end, IList<ILaneSectionCountClassifyData> countClassifyData)
    {
      this.Start = start;
      this.End = end;
      this.CountClassifyData = countClassifyData;
    }

    [DataMember]
    public DateTime Start { get; set; }

    [DataMember]
    public DateTime End { get; set; }

    [DataMember]
    public IList<ILaneSectionCountClassifyData> CountClassifyData { get; set; }
  }

  /// <summary>
  /// Unlike the other classes here, it has no constructor that takes values, so senders set its
  /// properties after construction. Every property carries DataMember, so camera identifiers, the
  /// track identifiers, position, move type, relay, active state and follow object are all
  /// serialised together.
  /// </summary>
  [DataContract]
  public class CameraFacingUpdateArgs : EventArgs
  {
    [DataMember]
    public int CameraId { get; set; }
    [DataMember]
    public int CameraUserId { get; set; } 
    [DataMember]
    public string CameraSystemId { get; set; } 
    [DataMember] 
    public int TrackId { get; set; } 
    [DataMember] 
    public Vector3 Position { get; set; } 
    [DataMember] 
    public CameraMoveSourceType MoveType { get; set; }
    [DataMember] 
    public int RelayId { get; set; }
    [DataMember] 
    public bool IsActive { get; set; }
    [DataMember]
    public Guid UniqueTrackId { get; set; }

    [DataMember]
    public IFollowObject FollowObject { get; set; } 
  }
}
