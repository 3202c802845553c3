/*
 * Event data telling subscribers that a tracker changed through the given ServiceUpdateAction, and
 * whether its radar area changed as well.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class TrackerUpdatedEventArgs : System.EventArgs
    {
        /// <summary>
        /// RadarAreaChanged stays false unless the caller passes true.
        /// </summary>
        public TrackerUpdatedEventArgs(ITracker tracker, ServiceUpdateAction action, bool radarAreaChanged = false)
        {
            Tracker = tracker;
            Action = action;
            RadarAreaChanged = radarAreaChanged;
        }

        [DataMember]
        public ITracker Tracker { get; set; }

        [DataMember]
        public ServiceUpdateAction Action { get; set; }

        [DataMember]
        public bool RadarAreaChanged { get; set; }
    }
}
