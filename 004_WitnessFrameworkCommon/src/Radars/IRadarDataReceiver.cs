/*
 * Contract for a networked radar data source with a settable IpAddress and Port, Connect and
 * Disconnect, and events for packets, text messages and connection changes; SendData sends raw
 * data back over the connection.
 */
using System;
using System.Threading;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Radars
{
    public interface IRadarDataReceiver 
    {
        event EventHandler<OnConnectionStateChangeEventArgs> OnConnectionStateChanged;
        event EventHandler<NewRadarDataPacketEventArgs> OnNewPacketReady;
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        string IpAddress { get; set; }
        int Port { get; set; }
        bool IsConnected { get; }

        /// <summary>
        /// The read thread runs at AboveNormal priority unless the caller passes another
        /// ThreadPriority, and delayMs defaults to 0.
        /// </summary>
        void Connect(int delayMs = 0, ThreadPriority readThreadPriority = ThreadPriority.AboveNormal);
        void Disconnect();

        /// <summary>
        /// Sends Data To IRadarDataReceiver TCP Connection
        /// </summary>
        /// <param name="data">The Data To Send</param>
        void SendData(IRawData data);
    }


}
