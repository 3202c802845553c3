/*
 * Event data requesting that clutter maps be saved for a list of trackers named by Guid, stamped
 * with an action time and flagged as immediate or not; it also carries the IAuditable fields.
 */
#region

using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Witness.Framework.Interfaces;

#endregion

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class TrackerSaveClutterMapEventArgs:System.EventArgs,IAuditable
    {
        /// <summary>
        /// Only the first three members are set here; EditedBy, EditedTime, CanAudit, Source and
        /// UniqueId keep their default values until they are assigned.
        /// </summary>
        public TrackerSaveClutterMapEventArgs(DateTime actionDateTime, List < Guid > trackers, bool immediate = false)
        {
            ActionDateTime = actionDateTime;
            Trackers = trackers;
            Immediate = immediate;
        }

        [DataMember]
        public bool Immediate { get; set; }

        [DataMember]
        public DateTime ActionDateTime { get; set; }

        [DataMember]
        public List < Guid > Trackers { get; set; }

        [DataMember]
        public string EditedBy { get; set; }

        [DataMember]
        public DateTime EditedTime { get; set; }

        [DataMember]
        public bool CanAudit { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public Guid UniqueId { get; set; }
    }
}
