/*
 * Contract for one connected TCP client: the server subscribes to its data, heartbeat and error
 * events, and sends XML or raw bytes through it.
 */
using System;
using System.Xml.Linq;
using EvtArgs = Witness.Framework.Interfaces.EventArgs;

namespace Witness.Plugin.ICD002Interface.Interface
{
    public interface IClientConnectionHandler
    {
        event EventHandler<ClientReadDataArgs> OnNewClientData;
        event EventHandler<System.EventArgs> OnNewClientHeartbeat;
        event EventHandler<EvtArgs.ClientIOErrorEventArgs> OnIOError;
        bool IsReading { get; }
        string ClientIPAddress { get;}
        Guid Id {get; }
        void SendData(XDocument xml);
        void SendData(byte[] bytes);
        void Disconnect();
        void Dispose();
    }
}
