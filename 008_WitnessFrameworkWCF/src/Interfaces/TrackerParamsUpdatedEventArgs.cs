/*
 * Event data reporting a change to a tracker's region parameters, with a ServiceUpdateAction that
 * tells subscribers which kind of update took place; both are settable data members.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class TrackerParamsUpdatedEventArgs : System.EventArgs
    {
        public TrackerParamsUpdatedEventArgs(ITrackerRegionParams regionParams, ServiceUpdateAction action)
        {
            RegionParams = regionParams;
            Action = action;
        }

        [DataMember]
        public ITrackerRegionParams RegionParams { get; set; }

        [DataMember]
        public ServiceUpdateAction Action { get; set; }
    }
}
