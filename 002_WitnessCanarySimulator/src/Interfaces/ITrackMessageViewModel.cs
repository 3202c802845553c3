/*
 * Adds sensors, alarm instances, a bool-returning send of a track with given alarms, and a clear
 * of tracks.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Canary.Simulator.Interfaces
{
    public interface ITrackMessageViewModel : ITrackMessage
    {
        List<ISimulatorRadar> Sensors { get; }
        IEnumerable<IAlarmInstance> Alarms { get; }
        bool SendTrack(IEnumerable<IAlarmInstance> alarms);
        bool ClearTracks();
    }
}
