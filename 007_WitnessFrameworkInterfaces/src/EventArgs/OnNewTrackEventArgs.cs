/*
 * Hands the new track to handlers. The reference is stored unchecked, so it may be null.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    public class OnNewTrackEventArgs : System.EventArgs
    {
        public OnNewTrackEventArgs(ITrack track)
        {
            Track = track;
        }

        public ITrack Track { get; private set; }
    }
}
