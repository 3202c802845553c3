namespace Witness.Framework.WCF.EventArgs
{
  /// <summary>
  /// Carries the new azimuth bin ranges for the radar given in the base class.
  /// </summary>
  public class UpdatePacketFilterAreaEventArgs : PacketFilterAreaEventArgs
  {
    public UpdatePacketFilterAreaEventArgs(int radarId, int[] azimuthBinRanges)
      : base(radarId)
    {
      // The array is stored as given, so later changes by the caller show through.
      this.AzimuthBinRanges = azimuthBinRanges;
    }

    /// <summary>
    /// Gets the azimuthBinRanges of the associated PacketFilterArea
    /// </summary>
    public int[] AzimuthBinRanges { get; private set; }
  }
}
