namespace Witness.Framework.WCF.EventArgs
{
  using System;

  public class PacketFilterAreaEventArgs : EventArgs
  {
    /// <summary>
    /// Identifies the radar whose packet filter area changed.
    /// </summary>
    public PacketFilterAreaEventArgs(int radarId)
    {
      this.RadarId = radarId;
    }

    /// <summary>
    /// Gets the RadarId of the associated PacketFilterArea
    /// </summary>
    public int RadarId { get; private set; }
  }
}
