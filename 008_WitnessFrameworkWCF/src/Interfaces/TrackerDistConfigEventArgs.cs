/*
 * Event data carrying a tracker id and its processed distribution config; the constructor sets
 * both, and both stay publicly settable afterwards.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class TrackerDistConfigEventArgs : System.EventArgs
    {
        public TrackerDistConfigEventArgs(int trackerId, IProcessedDistributionConfig config)
        {
            TrackerId = trackerId;
            Config = config;
        }

        [DataMember]
        public int TrackerId { get; set; }

        [DataMember]
        public IProcessedDistributionConfig Config { get; set; }
    }
}
