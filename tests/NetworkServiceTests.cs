/*
 * Runs the framework's network services over loopback: a TCP server with its client manager, the
 * manager's connection check, a multicast UDP client/server and a syslog listener. Each test
 * builds a service, routes its events into a BlockingCollection, and waits on it with Next for at
 * most WaitMs. Plain sockets send and read the bytes, and every service is stopped in a finally
 * block. ClientHandler is the connection handler the TCP server is generic over. OffThePool gives
 * a socket-heavy test body a thread of its own.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Network;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Network;
using Witness.Framework.Interfaces.TcpNetworkData;
using Xunit;
using Xunit.Abstractions;

namespace Witness.Tests
{
    /// <summary>
    /// Job L5: TCPServer with TCPServerClientManager, UDPClientServer and SyslogServer on 127.0.0.1.
    /// </summary>
    public class NetworkServiceTests
    {
        /// <summary>
        /// Bounds every wait in this file and in RadarLinkTests, which imports it by using static:
        /// event waits, socket receive timeouts and Connect retries.
        /// </summary>
        internal const int WaitMs = 5000;
        /// <summary>
        /// Hello and Reply differ, so each assert shows which direction the bytes travelled in.
        /// </summary>
        private static readonly byte[] Hello = Encoding.ASCII.GetBytes("HELLO radar 7");
        private static readonly byte[] Reply = Encoding.ASCII.GetBytes("ACK 7");

        private readonly ITestOutputHelper _output;

        public NetworkServiceTests(ITestOutputHelper output)
        {
            _output = output;
        }

        [Fact]
        public Task TcpServerPassesClientDataAndSendsToTheClient()
        {
            return OffThePool(() =>
            {
                // A concrete port is needed because FreeTcpPort releases its probe listener before
                // it returns.
                var port = Wire.FreeTcpPort();
                var server = new TCPServer<ClientHandler>("127.0.0.1", port);
                var manager = new TCPServerClientManager<ClientHandler>(server, new UDPRawData(new byte[] { 0 }));
                // Events arrive on the handler's read thread, and the collection lets the test
                // thread wait for them.
                var received = new BlockingCollection<TCPClientReadDataEventArgs>();
                manager.OnNewClientData += (s, e) => received.Add(e);
                manager.Start();
                try
                {
                    // Start returns before the listening thread has bound the port: Connect tries again.
                    using (var client = Wire.Connect(port, WaitMs))
                    {
                        var stream = client.GetStream();
                        var reader = new BinaryReader(stream);
                        stream.Write(Hello, 0, Hello.Length);
                        // The 13-byte Hello is expected back intact as the Data of one event.
                        var e = Next(received, "no OnNewClientData from the server");
                        Assert.Equal(Hello, e.Data);
                        // Exactly one handler must exist, the one made for this connection, and
                        // the event must carry that same handler as its Client.
                        var handler = Assert.Single(server.Clients);
                        Assert.Same(handler, e.Client);

                        var id = Guid.NewGuid();
                        // Registering under a fresh Guid lets both SendMessage and manager.Send
                        // address this handler by id.
                        manager.AddClient(id, handler);
                        // Raw send: the client expects exactly the Reply bytes, with no header in
                        // front.
                        server.SendMessage(new UDPRawData(Reply), id);
                        Assert.Equal(Reply, reader.ReadBytes(Reply.Length));

                        // The reads expect a framed message: a 4-byte type (7), a 4-byte length,
                        // then the payload, in BinaryReader's little-endian order. For Hello that
                        // is 4 + 4 + 13 = 21 bytes.
                        manager.Send(id, (TcpNetworkDataMessageType)7, Hello);
                        Assert.Equal(7u, reader.ReadUInt32());
                        Assert.Equal(Hello.Length, reader.ReadInt32());
                        Assert.Equal(Hello, reader.ReadBytes(Hello.Length));
                    }
                }
                finally
                {
                    // Stopping in finally ends the listening thread even when an assert fails.
                    manager.Stop();
                }
            });
        }

        [Fact]
        public void ClientManagerCheckDropsAClientWhoseConnectionIsBroken()
        {
            // No server is given: this test uses only AddClient and the connection check, so
            // nothing listens.
            var manager = new TCPServerClientManager<ClientHandler>(null, new UDPRawData(new byte[] { 0 }));
            // A plain list is enough because the check is invoked synchronously on this thread.
            var messages = new List<string>();
            manager.OnReportMessage += (s, e) => messages.Add(e.Message);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var peer = new TcpClient();
                peer.Connect((IPEndPoint)listener.LocalEndpoint);
                // The listener yields a real connected pair: peer is the remote end, and the
                // accepted socket goes into the handler.
                var handler = new ClientHandler { TcpClient = listener.AcceptTcpClient() };
                var id = Guid.NewGuid();
                manager.AddClient(id, handler);
                // The connection can no longer send: the check's keep-alive throws.
                handler.TcpClient.Client.Shutdown(SocketShutdown.Send);

                // The periodic connection check (every 5 s once started), run once here.
                typeof(TCPServerClientManager<ClientHandler>).GetMethod("ConnectionCheckHandler", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(manager, new object[] { null });
                // The report text is "Removed TCP Client " followed by the registered Guid.
                Assert.Contains("Removed TCP Client " + id, messages);
                // The test closes both ends itself once the assertion is done.
                handler.TcpClient.Close();
                peer.Close();
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void UdpClientServerSendsToItsGroupAndReceivesDatagrams()
        {
            var port = FreeUdpPort();
            var group = IPAddress.Parse("239.255.77.1");
            // Sends go to the group on port, through the loopback interface.
            var udp = new UDPClientServer { InterfaceIpAddress = "127.0.0.1", IpAddress = group.ToString(), Port = port };
            var received = new BlockingCollection<UDPClientReadDataEventArgs>();
            udp.OnNewData += (s, e) => received.Add(e);

            // The group member listens on the group address, joined on the loopback interface.
            using (var member = new UdpClient { ExclusiveAddressUse = false })
            using (var sender = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // ReuseAddress must be set before Bind, so the member can share the port that
                // UDPClientServer also listens on.
                member.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                member.Client.Bind(new IPEndPoint(group, port));
                // The group is joined before SendData, so the first datagram has a receiver.
                member.JoinMulticastGroup(group, IPAddress.Loopback);
                // With a timeout, Receive throws instead of hanging when nothing arrives.
                member.Client.ReceiveTimeout = WaitMs;
                udp.Start();
                try
                {
                    Assert.True(udp.IsRunning);
                    udp.SendData(new UDPRawData(Hello));
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    Assert.Equal(Hello, member.Receive(ref from));

                    // A unicast datagram to loopback:port must reach UDPClientServer's receive
                    // side and come out as OnNewData with the same bytes.
                    sender.Send(Reply, Reply.Length, new IPEndPoint(IPAddress.Loopback, port));
                    Assert.Equal(Reply, Next(received, "no OnNewData from UDPClientServer").Data.RawData);
                }
                finally
                {
                    udp.Stop();
                }
            }
        }

        [Fact]
        public void SyslogServerReceivesASyslogDatagram()
        {
            var port = FreeUdpPort();
            var syslog = new SyslogServer { Port = port };
            var messages = new BlockingCollection<string>();
            syslog.OnSyslogMessage += (s, e) => messages.Add(e.Message);
            // The argument is the address the listener binds to.
            syslog.Start("127.0.0.1");
            try
            {
                Assert.True(syslog.IsRunning);
                // The test expects the trailing CRLF to be trimmed from the raised message, while
                // the priority prefix in angle brackets stays.
                var line = Encoding.ASCII.GetBytes("<13>Dec 14 02:00:00 radar7 witness: link up\r\n");
                using (var sender = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    sender.Send(line, line.Length, new IPEndPoint(IPAddress.Loopback, port));
                }
                Assert.Equal("<13>Dec 14 02:00:00 radar7 witness: link up", Next(messages, "no OnSyslogMessage"));
            }
            finally
            {
                syslog.Stop();
            }
        }

        #region Stand-ins and helpers

        /// <summary>
        /// The test's connection handler: raises each read from its client as OnNewClientData. The
        /// server attaches its handlers after setting TcpClient, so reading starts then.
        /// </summary>
        public class ClientHandler : ITCPClientConnectionHandler
        {
            /// <summary>
            /// The event keeps an explicit backing delegate so that add can tell when the first
            /// subscriber arrives.
            /// </summary>
            private EventHandler<TCPClientReadDataEventArgs> _onNewClientData;

            public TcpClient TcpClient { get; set; }
            public string ClientIPAddress => "127.0.0.1";
            public Guid ClientIdentifier { get; set; }
            public event EventHandler<ClientIOErrorEventArgs> OnIOError;

            public event EventHandler<TCPClientReadDataEventArgs> OnNewClientData
            {
                add
                {
                    // Only the first subscription starts a read thread, so a second handler never
                    // starts a second reader on the same stream.
                    var first = _onNewClientData == null;
                    _onNewClientData += value;
                    // A background thread does not keep the test process alive if the connection
                    // is never closed.
                    if (first) new Thread(Read) { IsBackground = true }.Start();
                }
                remove { _onNewClientData -= value; }
            }

            /// <summary>
            /// Writes unframed bytes, which is why the TCP test reads Reply back exactly.
            /// </summary>
            public void SendData(IRawData data) => TcpClient.GetStream().Write(data.RawData, 0, data.RawData.Length);

            private void Read()
            {
                var buffer = new byte[4096];
                try
                {
                    int count;
                    // Read returns 0 when the peer closes, and the loop then ends without an error
                    // event.
                    while ((count = TcpClient.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Take(count).ToArray copies the bytes, so each event owns its data while
                        // the buffer is reused by the next read.
                        _onNewClientData?.Invoke(this, new TCPClientReadDataEventArgs(this, buffer.Take(count).ToArray()));
                    }
                }
                catch (Exception ex)
                {
                    // A read failure, such as a reset or a closed socket, ends the thread and is
                    // reported with the source label "ClientHandler".
                    OnIOError?.Invoke(this, new ClientIOErrorEventArgs("ClientHandler", ex.Message));
                }
            }
        }

        /// <summary>
        /// Runs a test body on its own thread: xunit runs tests on pool threads, Mono's pool grows by
        /// one thread each half second, and the socket callbacks under test need a pool thread.
        /// </summary>
        internal static Task OffThePool(Action body)
        {
            // LongRunning makes the default scheduler run the body on a dedicated thread instead
            // of a pool thread.
            return Task.Factory.StartNew(body, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        private static int FreeUdpPort()
        {
            // Binding port 0 lets the system choose a free UDP port, which is released when the
            // probe is disposed.
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
        }

        internal static T Next<T>(BlockingCollection<T> items, string failure)
        {
            T item;
            // On timeout the assert fails with the given message, so no test blocks forever.
            Assert.True(items.TryTake(out item, WaitMs), failure);
            return item;
        }

        #endregion
    }
}
