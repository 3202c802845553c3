/*
 * External interface configured by serial port name and baud rate.
 */
namespace Witness.Canary.Common.Interfaces
{
    public interface ISerialConnection : ICanaryExternalInterface
    {
        string PortName { get; set; }

        int BaudRate { get; set; }
    }
}
