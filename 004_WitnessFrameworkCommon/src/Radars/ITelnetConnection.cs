/*
 * Terminal connection to a server that adds a settable IP address and port number.
 */
using Witness.Framework.Common.Events;

namespace Witness.Framework.Common.Radars
{
    public interface ITelnetConnection : ITerminalConnection
    {
        string ServerIPAddress { get; set; }
        int ServerPort { get; set; }
    }
}
