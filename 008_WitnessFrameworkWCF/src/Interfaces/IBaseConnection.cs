using System;
using System.ServiceModel;
using Witness.Framework.WCF.EventArgs;

namespace Witness.Framework.WCF.Interfaces
{
	/// <summary>
	/// Covariant in T, so a connection of a derived channel type can stand in for a base one.
	/// </summary>
	public interface IBaseConnection<out T> where T : class 
    {
        bool Required { get; set; }
        bool IsConnected { get; }
        T Channel { get; }
        EndpointAddress Address { set; }

	    event EventHandler<FaultEventArgs> OnChannelFault;

        /// <summary>
        /// Sets the contract for communication with the server and opens a connection
        /// </summary>
        bool Connect(bool noConfig=false);

        /// <summary>
        /// Closes the WCF channel
        /// </summary>
        void Disconnect();
	}
}
