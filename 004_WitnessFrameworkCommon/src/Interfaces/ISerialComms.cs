/*
 * Contract for a disposable serial link set up by port name and baud rate; it connects,
 * disconnects, sends lines and raises an event for received strings.
 */
using Witness.Framework.Common.Events;
using Witness.Framework.Interfaces;
using System;

namespace Witness.Framework.Common.Interfaces
{
    public interface ISerialComms : IDisposable
    {
        string PortName { get; set; }

        int BaudRate { get; set; }

        bool IsConnected { get; }

        event EventHandler<OnTextEventArgs> NewSerialString;

        void SendLine(string tosend);

        bool SerialConnect();
        void SerialDisconnect();
    }
}
