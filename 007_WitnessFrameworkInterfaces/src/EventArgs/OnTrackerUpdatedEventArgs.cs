/*
 * Carries the updated tracker to handlers. The constructor stores the reference unchecked and the
 * private setter keeps it fixed.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    public class OnTrackerUpdatedEventArgs : System.EventArgs
    {
        public OnTrackerUpdatedEventArgs(ITracker tracker)
        {
            Tracker = tracker;
        }

        public ITracker Tracker { get; private set; }
    }
}
