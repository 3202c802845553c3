// Plain stand-in for the Witness communications server, which is not part of this repository.
// The details object its discovery service returns, written for this repository.
using System.Runtime.Serialization;
using Witness.Framework.WCF.Interfaces;

namespace WitnessServer
{
    /// <summary>
    /// Priority, group name and state of a server, sent to clients by GetServerDetails.
    /// </summary>
    [DataContract]
    public class ServerDetails : IServerDetails
    {
        /// <summary>
        /// Priority 0 in group "Witness" (the clients' default group), active.
        /// </summary>
        public ServerDetails()
        {
            Priority = 0;
            GroupName = "Witness";
            Active = true;
        }

        /// <summary>
        /// Lower is preferred by auto-discovery.
        /// </summary>
        [DataMember]
        public int Priority { get; set; }

        /// <summary>
        /// The group of servers this one belongs to.
        /// </summary>
        [DataMember]
        public string GroupName { get; set; }

        /// <summary>
        /// False while the server is not the one in charge.
        /// </summary>
        [DataMember]
        public bool Active { get; set; }
    }
}
