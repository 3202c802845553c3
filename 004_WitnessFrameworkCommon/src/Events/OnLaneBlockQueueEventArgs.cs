/*
 * Carries lane-block queue incidents to handlers; the list is stored by reference, so adding or
 * removing items changes the raiser's list too.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Events
{
    public class OnLaneBlockQueueEventArgs : EventArgs
    {
        public List<IIncident> QueueIncidents { get; private set; }

        public OnLaneBlockQueueEventArgs(List<IIncident> queueIncidents)
        {
            QueueIncidents = queueIncidents;
        }
    }
}
