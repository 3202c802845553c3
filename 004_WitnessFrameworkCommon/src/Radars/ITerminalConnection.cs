/*
 * Text connection that raises OnTextEventArgs data; SendLine can send one character at a time, is
 * off by default, and returns a bool.
 */
using Witness.Framework.Common.Events;

namespace Witness.Framework.Common.Radars
{
    public interface ITerminalConnection : IConnection<OnTextEventArgs>
    {
        bool UseDataTimeout { get; set; }
        bool SendLine(string toSend, bool perChar = false);
    }
}
