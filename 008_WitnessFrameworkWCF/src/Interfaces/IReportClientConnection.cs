using System;
using System.Linq;

namespace Witness.Framework.WCF.Interfaces
{
    /// <summary>
    /// This interface gives us a way to get a connect/disconect event 
    /// from client without having to know what type of client it is
    /// </summary>
    public interface IReportClientConnection
    {
        /// <summary>
        /// These events are not contract operations; they fire in-process only and never cross the
        /// channel.
        /// </summary>
        event EventHandler<EventArgs.ClientConnectedArgs> OnClientConnected;
        event EventHandler<EventArgs.ClientConnectedArgs> OnClientDisconnected;
    }

}
