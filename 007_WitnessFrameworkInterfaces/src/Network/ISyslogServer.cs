using System;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Interfaces.Network
{
    /// <summary>
    /// Receives syslog datagrams.
    /// </summary>
    public interface ISyslogServer
    {
        void Start(string sourceIpAddress);

        void Stop();

        event EventHandler<OnSyslogMessageEventArgs> OnSyslogMessage;
    }
}
