/*
 * Defines plain result payloads for database queries: incidents, consolidated tracks and
 * count-classify data. Each is tagged with the Guid of the query source and a Truncated flag. An
 * export result carries only a success flag.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Collections.Generic;

  using Witness.Framework.Interfaces;

  public class DbIncidentQueryResponseEventArgs : EventArgs
  {
    public Guid QuerySourceId;

    public List<IIncident> Incidents;

    public bool Truncated;
  }

  public class DbTrackQueryResponseEventArgs : EventArgs
  {
    public Guid QuerySourceId;

    public List<IConsolidatedTrack> Tracks;

    public bool Truncated;

    public bool Error;

    /// <summary>
    /// ExpectedChunks and CurrentChunk are set by the sender, and nothing here checks one against
    /// the other.
    /// </summary>
    public uint ExpectedChunks { get; set; }

    public uint CurrentChunk { get; set; }
  }

  public class DbCountClassifyTrackQueryResponseEventArgs : EventArgs
  {
    public Guid QuerySourceId;

    public List<ILaneSectionCountClassifyData> CountClassify;

    public bool Truncated;
  }

  public class DbExportResponseEventArgs : EventArgs
  {
    public bool Exported;
  }
}
