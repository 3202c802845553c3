namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces;
  using Witness.Framework.Interfaces.Enums;

  /// <summary>
  /// The parameterless constructor is for deserialisation; the copy constructor takes every
  /// ITrackUpdate field.
  /// </summary>
  [DataContract]
  public class TrackUpdatedEventArgs : EventArgs, ITrackUpdate
  {
    public TrackUpdatedEventArgs()
    {
    }

    /// <summary>
    /// Throws if trackUpdate is null.
    /// </summary>
    public TrackUpdatedEventArgs(ITrackUpdate trackUpdate)
    {
      this.UniqueId = trackUpdate.UniqueId;
      this.UpdateMode = trackUpdate.UpdateMode;
      this.Flags = trackUpdate.Flags;
      this.Tag = trackUpdate.Tag;
      this.Severity = trackUpdate.Severity;
      this.EditedBy = trackUpdate.EditedBy;
      this.Source = trackUpdate.Source;
      this.EditedTime = trackUpdate.EditedTime;
    }

    [DataMember]
    public Guid UniqueId { get; set; }

    [DataMember]
    public TrackUpdateMode UpdateMode { get; set; }

    [DataMember]
    public ThreatTypes Severity { get; set; }

    [DataMember]
    public string Tag { get; set; }

    [DataMember]
    public TrackFlags Flags { get; set; }

    /// <summary>
    /// Gets or sets the id of who performed the edit
    /// <remarks> If this is empty then this update cannot be audited </remarks>
    /// </summary>
    [DataMember]
    public string EditedBy { get; set; }

    /// <summary>
    /// Gets or sets the source of the edit (e.g Witness etc)
    /// <remarks> If this is empty then this update cannot be audited </remarks>
    /// </summary>
    [DataMember]
    public string Source { get; set; }

    /// <summary>
    /// Gets or sets the time of the edit
    /// </summary>
    [DataMember]
    public DateTime EditedTime { get; set; }

    /// <summary>
    /// Gets a value indicating whether the changes performed are auditable
    /// </summary>
    public bool CanAudit
    {
      // An update counts as auditable only when EditedBy and Source are both non-empty and
      // EditedTime is set. The default DateTime.MinValue means the time was never set.
      get
      {
        return !string.IsNullOrEmpty(this.EditedBy) && !string.IsNullOrEmpty(this.Source) && this.EditedTime != DateTime.MinValue;
      }
    }
  }
}
