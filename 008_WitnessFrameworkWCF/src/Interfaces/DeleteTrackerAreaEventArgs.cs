/*
 * Event data naming a tracker by its integer id together with the ICommand that asked for its area
 * to be deleted, serialized as a WCF data contract with private setters.
 */
#region

using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;

#endregion

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class DeleteTrackerAreaEventArgs:System.EventArgs
    {
        [DataMember]
        public int TrackerId { get; private set; }

        [DataMember]
        public ICommand CommandInstr { get; private set; }

        public DeleteTrackerAreaEventArgs(int trackerId, ICommand command)
        {
            TrackerId = trackerId;
            CommandInstr = command;
        }
    }
}
