/*
 * Pairs a radar's Guid with its firmware details; both are read-only through this interface.
 */
#region References

using System;

#endregion References

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IRadarFirmwareMessage
    /// </summary>
    public interface IRadarFirmwareMessage
    {
        Guid RadarId { get; }
        IFirmware Firmware { get; }
    }
}
