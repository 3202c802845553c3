/*
 * Hands a correlated track to event handlers through a public readonly field fixed by the
 * constructor.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Interfaces
{
    public class NewCorrelatedTrackEventArgs : EventArgs
    {
        public readonly ITrack Track;

        public NewCorrelatedTrackEventArgs(ITrack track)
        {
            Track = track;
        }
    }
}
