namespace Witness.Framework.WCF.EventArgs
{
  using System;

  using Witness.Framework.Interfaces;

  /// <summary>
  /// Defines some arguments to describe events relating to when a newTrack is received from the TrackService
  /// </summary>
  public class NewTrackEventArgs : EventArgs
  {
    /// <summary>
    /// Public readonly field, so the track cannot be swapped after construction.
    /// </summary>
    public readonly ITrack Track;

    public NewTrackEventArgs(ITrack track)
    {
      this.Track = track;
    }
  }
}
