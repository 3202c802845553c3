/*
 * Serial link contract that SerialInterface implements. It covers connecting, disconnecting,
 * sending text lines, receiving text through NewMessage, reporting failures through OnIOError, and
 * an explicit Dispose.
 */
namespace Witness.Canary.Common.Interfaces
{
    using System;
    using Witness.Framework.Common.Events;

    public interface ISerialInterface
    {
        bool IsConnected { get; }

        string PortName { get; set; }

        int BaudRate { get; set; }

        event EventHandler<OnTextEventArgs> NewMessage;

        event EventHandler<OnExceptionEventArgs> OnIOError;

        bool Connect();

        void Disconnect();

        bool SendMessage(string message);

        void Dispose();
    }
}
