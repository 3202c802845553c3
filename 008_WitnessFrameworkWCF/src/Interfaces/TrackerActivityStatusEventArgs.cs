/*
 * Event data pairing a tracker's integer id with its data distribution status, exposed as WCF data
 * members whose setters are private, so only the constructor fills them.
 */
#region

using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;

#endregion

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class TrackerActivityStatusEventArgs:System.EventArgs
    {
        [DataMember]
        public int TrackerId { get; private set; }

        [DataMember]
        public ITrackerDataDistributionStatus DataDistributionStatus { get; private set; }

        public TrackerActivityStatusEventArgs(int trackerId, ITrackerDataDistributionStatus distStatus)
        {
            TrackerId = trackerId;
            DataDistributionStatus = distStatus;
        }
    }
}
