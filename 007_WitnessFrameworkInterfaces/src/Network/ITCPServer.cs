using System;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Interfaces.Network
{
    /// <summary>
    /// A TCP server whose clients are handled by T.
    /// </summary>
    public interface ITCPServer<T> where T : class, ITCPClientConnectionHandler, new()
    {
        void Start();

        void Stop();

        event EventHandler<TCPClientReadDataEventArgs> OnNewClientData;

        event EventHandler<OnTextMessageEventArgs> OnReportMessage;
    }
}
