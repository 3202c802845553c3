/*
 * Contract for a handler that takes new tracks and track updates and raises an event once each is
 * processed; Start takes a delay that defaults to 5000.
 */
using System;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Interfaces
{
    public interface ITrackHandler
    {
        event EventHandler<OnNewTrackEventArgs> OnNewTrackProcessed;
        event EventHandler<OnTrackUpdatedEventArgs> OnTrackUpdateProcessed;

        void Add(ITrack track);
        void UpdateTrack(OnTrackUpdatedEventArgs update);

        void Start(int delayStart = 5000);
        void Stop();
        void ResetQuadTree();
    }
}
