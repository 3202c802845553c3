/*
 * Generic connection contract in which T is the EventArgs type of OnNewDataReady; it is also
 * IDisposable, so owners should dispose it as well as disconnect.
 */
using System;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Radars
{
    public interface IConnection<T> : IDisposable where T : System.EventArgs
    {
        bool IsConnected { get; }

        event EventHandler<OnConnectionStateChangeEventArgs> OnConnectionStateChanged;
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;
        event EventHandler<T> OnNewDataReady;

        void Disconnect();
        /// <summary>
        /// Connect reports success as a bool and takes a delay that defaults to 0.
        /// </summary>
        bool Connect(int delayMs = 0);
    }
}
