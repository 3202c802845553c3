/*
 * Accepts tracks one at a time and exposes an event whose arguments carry a correlated track.
 */
using System;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Interfaces
{
    public interface IMultiSensorCorrelation
    {
        event EventHandler<NewCorrelatedTrackEventArgs> OnTrackHandled;
        void AddTrack(ITrack track);
    }
}
