/*
 * Contract for a TCP server that sends XML or raw bytes and raises events for connections,
 * heartbeats, incoming XML, IO errors and report text.
 */
using System;
using System.Net.Sockets;
using System.Xml.Linq;

namespace Witness.Plugin.ICD002Interface.Interface
{
    public interface ITcpServerInterface
    {
        event EventHandler<TcpClientArgs> OnClientConnectionChanged;
        event EventHandler<System.EventArgs> OnNewClientHeartbeat; 
        event EventHandler<ServerReadDataArgs> OnNewXmlData;
        event EventHandler<Framework.Interfaces.EventArgs.ClientIOErrorEventArgs> OnIOError;
        event EventHandler<Framework.Interfaces.EventArgs.OnTextMessageEventArgs> OnReportMessage;
        int Port { get; set; }
        void Start();
        /// <summary>
        /// The overloads let callers send either an XML document or bytes they have already built.
        /// </summary>
        void SendMessage(XDocument xml);
        void SendMessage(byte[] bytes);
        void Stop();
    }
}
