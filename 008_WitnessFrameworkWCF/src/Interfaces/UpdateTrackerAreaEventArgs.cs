/*
 * Event data for changing a tracker's area: the tracker id, the new IArea, a parameters id, the
 * ServiceUpdateAction and the ICommand behind the request.
 */
#region

using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

#endregion

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class UpdateTrackerAreaEventArgs:System.EventArgs
    {
        [DataMember]
        public int TrackerId { get; private set; }

        [DataMember]
        public IArea TrackerArea { get; private set; }

        [DataMember]
        public int ParamsId { get; private set; }

        [DataMember]
        public ServiceUpdateAction Action { get; private set; }

        [DataMember]
        public ICommand CommandInstr { get; private set; }

        /// <summary>
        /// Assigns all five values as given, without checks; because the setters are private, code
        /// outside the class has no other way to change them.
        /// </summary>
        public UpdateTrackerAreaEventArgs(int trackerId, IArea area, int paramsId, ServiceUpdateAction action, ICommand command)
        {
            TrackerId = trackerId;
            TrackerArea = area;
            ParamsId = paramsId;
            Action = action;
            CommandInstr = command;
        }
    }
}
