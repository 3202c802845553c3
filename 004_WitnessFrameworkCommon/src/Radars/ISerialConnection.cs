/*
 * Terminal connection over a serial port that adds a settable port name and baud rate.
 */
using Witness.Framework.Common.Events;

namespace Witness.Framework.Common.Radars
{
    public interface ISerialConnection : ITerminalConnection
    {
        string SerialPortName { get; set; }
        int BaudRate { get; set; }
    }
}
