/*
 * A narrower track handler that accepts new tracks, raises an event once each is processed, and
 * has a parameterless Start.
 */
using System;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Interfaces
{
    public interface ITrackerTrackHandler
    {
        event EventHandler<OnNewTrackEventArgs> OnNewTrackProcessed;

        void Add(ITrack track);

        void Start();

        void Stop();
    }
}
