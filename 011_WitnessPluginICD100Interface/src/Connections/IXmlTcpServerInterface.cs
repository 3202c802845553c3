/*
 * Declares the XML TCP server contract the plugin uses: a listening port, start and stop, XML
 * sending to all clients or to one, and events for client connection changes, I/O errors and
 * report messages.
 */
using System;
using System.Xml.Linq;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Plugin.ICD100Interface.Connections
{
    public interface IXmlTcpServerInterface
    {
        event EventHandler<TcpClientArgs> OnClientConnectionChanged; 
        event EventHandler<ClientIOErrorEventArgs> OnIOError;
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;
        int Port { get; set; }
        void Start();
        void SendMessage( XDocument xml);
        void SendMessage( XDocument xml, XmlClientConnectionHandler client);
        void Stop();
    }
}
