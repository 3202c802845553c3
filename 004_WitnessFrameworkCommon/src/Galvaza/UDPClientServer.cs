/*
 * Sends and receives UDP datagrams on a multicast group. Start binds a reusable socket to
 * InterfaceIpAddress and Port, joins the IpAddress group on that interface, and starts a
 * background thread running Read. Read raises OnNewData for each datagram until IsRunning turns
 * false or the socket is interrupted. SendData sends to the group on the same port. Stop clears
 * IsRunning and closes the socket. Errors go out through OnReportMessage rather than being thrown,
 * so all three address properties must be set before Start.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Network;

namespace Witness.Framework.Common.Galvaza
{
    public class UDPClientServer : IUDPClientServer
    {
        private UdpClient _udpClient;
        private IPEndPoint _remoteEndPoint;
        private IPEndPoint _localEndPoint;
        private Thread _read;

        public event EventHandler<UDPClientReadDataEventArgs> OnNewData;
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        public string InterfaceIpAddress { get; set; }
        public string IpAddress { get; set; }
        public int Port { get; set; }
        public bool IsRunning { get; set; }


        public void Start()
        {
            try
            {
                // A socket is created and bound only when none exists; Stop sets it to null, so a
                // later Start builds a fresh one.
                if (_udpClient == null)
                {
                    _udpClient = new UdpClient { EnableBroadcast = true, ExclusiveAddressUse = false };
                    // ReuseAddress must be set before Bind so that other sockets can bind the same
                    // port.
                    _udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    _udpClient.ExclusiveAddressUse = false;
                    _localEndPoint = new IPEndPoint(IPAddress.Parse(InterfaceIpAddress), Port);
                    _udpClient.Client.Bind(_localEndPoint);
                }

                _udpClient.JoinMulticastGroup(IPAddress.Parse(IpAddress), IPAddress.Parse(InterfaceIpAddress));
                _remoteEndPoint = new IPEndPoint(IPAddress.Parse(IpAddress), Port);

                _read = new Thread(Read) { IsBackground = true };
                // IsRunning is set before the thread starts so that the Read loop does not exit at
                // once.
                IsRunning = true;
                _read.Start();

                ReportMessage("UDP interface started on port: " + Port + ", IP: " + IpAddress);
            }
            catch (Exception e)
            {
                ReportMessage("Start - " + e.Message, Witness.Framework.Interfaces.Enums.LogLevel.Error);
            }
        }

        public void Stop()
        {
            IsRunning = false;

            if (_udpClient != null)
                _udpClient.Close();

            _udpClient = null;
            ReportMessage("UDP interface stopped.");
        }

        public void SendData(IRawData data)
        {
            // Sends are dropped without a message when the client is stopped or the payload is
            // null or empty.
            if (!IsRunning)
                return;

            if (data == null || data.RawData == null || data.RawData.Length <= 0)
                return;

            
            try
            {
                _udpClient.Send(data.RawData, data.RawData.Length, _remoteEndPoint);
            }
            catch (Exception e)
            {
                ReportMessage("SendData - " + e.Message, Witness.Framework.Interfaces.Enums.LogLevel.Error);
            }
        }

        private void Read()
        {
            while (IsRunning)
            {
                try
                {
                    // Receive blocks, and through ref it overwrites _localEndPoint with the
                    // sender's address, which is what the event arguments carry.
                    var data = _udpClient.Receive(ref _localEndPoint);
                    // Handlers run on the background reader thread, not on the caller of Start.
                    if (OnNewData != null)
                    {
                        OnNewData(this, new UDPClientReadDataEventArgs(new UDPRawData(data), _localEndPoint));
                    }
                }
                catch (Exception e)
                {
                    // Closing the socket from Stop makes a blocked Receive fail with Interrupted,
                    // which ends the loop silently; any other error is logged and the loop keeps
                    // reading.
                    var socketException = e as SocketException;
                    if (socketException != null &&
                        socketException.SocketErrorCode == SocketError.Interrupted)
                        break;

                    ReportMessage("Read - " + e.Message, Witness.Framework.Interfaces.Enums.LogLevel.Error);
                }
            }
        }

        private void ReportMessage(string msg)
        {
            // With no subscriber the message is dropped; this overload always reports at Info
            // level.
            if(OnReportMessage != null)
            {
                OnReportMessage(this, new OnTextMessageEventArgs(msg, Witness.Framework.Interfaces.Enums.LogLevel.Info, false));                
            }
        }

        private void ReportMessage(string msg, Witness.Framework.Interfaces.Enums.LogLevel level)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(this, new OnTextMessageEventArgs(msg, level, false));
            }
        }
    }
}
