namespace Witness.Framework.WCF.EventArgs
{
  using System;

  using Witness.Framework.Interfaces;

  /// <summary>
  /// Describes a pair of coordinates, representing the unknown and mapped position of a target during lane calibration
  /// </summary>
  public class CoordinateEventArgs : EventArgs
  {
    /// <summary>
    /// Holds the pair of target positions reported during lane calibration.
    /// </summary>
    public CoordinateEventArgs(ICoordinates coordinates)
    {
      this.Coordinates = coordinates;
    }

    public ICoordinates Coordinates { get; private set; }
  }
}
