/*
 * UDP endpoint contract in which Start and Stop bracket use, and IsStarted and BoundAddress report
 * state. RemoteIPAddress and Port are settable, messages go out as an XDocument or raw bytes, and
 * IO errors and log text arrive through events.
 */
namespace Witness.Canary.Common.Interfaces
{
    using System;
    using System.Xml.Linq;
    
    using Witness.Framework.Interfaces.EventArgs;

    public interface IUdpInterface
    {
        bool IsStarted { get; }

        string BoundAddress { get; }

        string RemoteIPAddress { get; set; }

        int Port { get; set; }

        event EventHandler<ClientIOErrorEventArgs> OnIOError;
        
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        void Start();

        void SendMessage(XDocument xml);

        void SendMessage(byte[] bytes);

        void Stop();

        void Dispose();
    }
}
