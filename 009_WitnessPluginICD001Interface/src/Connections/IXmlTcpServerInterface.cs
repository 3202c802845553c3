/*
 * Contract for a TCP server that exchanges XML. Port can be set, while BoundAddress is read-only.
 * Callers start and stop it, and can send a document, a document to one client handler, or raw
 * bytes. They learn of connection changes, incoming XML, IO errors and text reports through
 * events.
 */
using System;
using System.Xml.Linq;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Plugin.ICD001Interface.Connections
{
    public interface IXmlTcpServerInterface
    {
        string BoundAddress { get; }

        int Port { get; set; }

        event EventHandler<TcpClientArgs> OnClientConnectionChanged;

        event EventHandler<NewICDMessageArgs> OnNewXmlData;

        event EventHandler<ClientIOErrorEventArgs> OnIOError;
        
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        void Start();

        void SendMessage(XDocument xml);

        void SendMessage(XDocument xml, XmlClientConnectionHandler client);

        void SendMessage(byte[] bytes);


        void Stop();
    }


}
