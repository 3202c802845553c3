/*
 * Hosts the ICD002 plugin in a PluginHost on a free local port, connects a TCP client and
 * exchanges length-framed XML messages through the Wire helpers. The tests check the status report
 * sent on connect, the full alarm cycle of re-sending, acceptance, acknowledgment and clearing,
 * the drop of an alarm after its retry limit, and the logging of bad input and of a remote close.
 * The alarm tests shorten the plugin's timing settings so that each re-send and timeout happens
 * within a few seconds. Progress is mostly detected by waiting for the host's log lines rather
 * than by inspecting plugin state.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Plugin.ICD002Interface;
using Witness.Plugin.ICD002Interface.ICD002;
using Xunit;
using Icd002Config = Witness.Plugin.ICD002Interface.PluginConfig;

namespace Witness.Tests
{
    /// <summary>
    /// ICD002 (job P3) hosted on the simulator's CanaryPluginServer, with a plain TCP client on
    /// 127.0.0.1 speaking its 4-byte length framing.
    /// </summary>
    [Collection("Plugins")]
    public class Icd002Tests
    {
        [Fact]
        public void ExportedPluginStartsAndSendsAConnectingClientTheStatusReport()
        {
            var port = Wire.FreeTcpPort();
            // The same port number goes into the plugin's TcpServer config and into the client's
            // connect call, so the two always meet.
            using (var host = new PluginHost(typeof(ICD002Interface).Assembly, "ICD002Interface", new Icd002Config { TcpServer = new TcpXmlServer { Port = port } }))
            {
                host.Start();
                using (var client = Wire.Connect(port))
                {
                    // The first framed message on a new connection must be a StatusReport with one
                    // Status child per configured radar; for example, two radars give two Status
                    // elements.
                    var report = Wire.ReadIcd002(client.GetStream());
                    Assert.Equal("StatusReport", report.Name.LocalName);
                    Assert.Equal(host.Configuration.Radars.Count, report.Elements().Count(e => e.Name.LocalName == "Status"));
                }
            }
        }

        [Fact]
        public void AlarmIsResentUntilAcceptedThenAcknowledgedAndCleared()
        {
            var port = Wire.FreeTcpPort();
            // AlarmResponseTimeout of 1 is the one-second re-send wait the comment below relies
            // on; the short pump and heartbeat settings keep other traffic flowing meanwhile.
            using (var host = new PluginHost(typeof(ICD002Interface).Assembly, "ICD002Interface", new Icd002Config { TcpServer = new TcpXmlServer { Port = port }, PumpTimerInterval = 100, HeartbeatInterval = 2, AlarmResponseTimeout = 1 }))
            {
                host.Start();
                using (var client = Wire.Connect(port))
                {
                    var stream = client.GetStream();
                    // Waiting for the connect log means the server already has this client when
                    // the alarm is raised.
                    Assert.True(host.WaitForLog(": Connected"));
                    // FrmMain keeps a raised alarm in the list it shares with the server.
                    var alarm = PluginHost.NewAlarm(host.Configuration.Radars[0]);
                    host.Alarms.Add(alarm);
                    host.Callbacks.AlarmUpdated(new AlarmUpdatedEventArgs(alarm));

                    int reports = 0, heartbeats = 0;
                    var started = DateTime.UtcNow;
                    // Reads until two AlarmReports have arrived or 5 s have passed; heartbeats
                    // that arrive in between are counted, and each read blocks until a whole frame
                    // is in.
                    while (reports < 2 && DateTime.UtcNow < started.AddSeconds(5))
                    {
                        var message = Wire.ReadIcd002(stream);
                        heartbeats += message.Name.LocalName == "Heartbeat" ? 1 : 0;
                        if (message.Name.LocalName == "AlarmReport")
                        {
                            Assert.Equal(alarm.UniqueId.ToString(), message.Attribute("UniqueId").Value);
                            reports++;
                        }
                    }
                    // The re-send waits AlarmResponseTimeout (1 s); heartbeats go out meanwhile.
                    Assert.Equal(2, reports);
                    // 0.9 s rather than 1 s leaves slack for timer granularity while still proving
                    // the second report waited for the timeout.
                    Assert.True(DateTime.UtcNow - started >= TimeSpan.FromSeconds(0.9));
                    Assert.True(heartbeats > 0);

                    // The acceptance is matched to the alarm by UniqueId, the same value checked
                    // on each AlarmReport.
                    Wire.WriteIcd002(stream, new AlarmAcceptedReport { UniqueId = alarm.UniqueId, Reported = DateTime.Now });
                    Assert.True(host.WaitForLog("has been accepted"));
                    // Past another AlarmResponseTimeout: the accepted alarm is not sent again.
                    for (var until = DateTime.UtcNow.AddSeconds(1.5); DateTime.UtcNow < until;)
                    {
                        // Each read blocks, so this loop only reaches its 1.5 s end because
                        // heartbeats keep arriving; any AlarmReport among them fails the test.
                        Assert.NotEqual("AlarmReport", Wire.ReadIcd002(stream).Name.LocalName);
                    }

                    Wire.WriteIcd002(stream, new AcknowledgmentReport { UniqueId = alarm.UniqueId, Reported = DateTime.Now });
                    // Acknowledgment is seen on the shared alarm object itself, polled by
                    // Wire.Until.
                    Assert.True(Wire.Until(() => alarm.IsAcknowledged));
                    // Four zero bytes form a frame whose length prefix is zero, which the server
                    // logs as a heartbeat from the client.
                    stream.Write(new byte[4], 0, 4);
                    Assert.True(host.WaitForLog("sent a heartbeat"));

                    alarm.IsActive = false;
                    // Clearing is signalled the same way as raising: change the alarm, then call
                    // AlarmUpdated.
                    host.Callbacks.AlarmUpdated(new AlarmUpdatedEventArgs(alarm));
                    XElement next;
                    var deadline = DateTime.UtcNow.AddSeconds(5);
                    // The loop body is empty because the condition does the reading; the assertion
                    // below catches the case where the deadline ended it instead.
                    while ((next = Wire.ReadIcd002(stream)).Name.LocalName != "ClearedReport" && DateTime.UtcNow < deadline)
                    {
                    }
                    Assert.Equal("ClearedReport", next.Name.LocalName);
                    Assert.Equal(alarm.UniqueId.ToString(), next.Attribute("UniqueId").Value);
                }
            }
        }

        [Fact]
        public void UnacceptedAlarmIsDroppedAfterTheRetryLimit()
        {
            var port = Wire.FreeTcpPort();
            // AlarmQueueMaxRetries of 2 with a one-second timeout means two sends, then removal
            // after about two seconds.
            using (var host = new PluginHost(typeof(ICD002Interface).Assembly, "ICD002Interface", new Icd002Config { TcpServer = new TcpXmlServer { Port = port }, PumpTimerInterval = 100, HeartbeatInterval = 2, AlarmResponseTimeout = 1, AlarmQueueMaxRetries = 2 }))
            {
                host.Start();
                using (var client = Wire.Connect(port))
                {
                    var stream = client.GetStream();
                    Assert.True(host.WaitForLog(": Connected"));
                    // Unlike the previous test, the alarm is not added to host.Alarms; it only
                    // goes through the update callback.
                    host.Callbacks.AlarmUpdated(new AlarmUpdatedEventArgs(PluginHost.NewAlarm(host.Configuration.Radars[0])));
                    Assert.True(host.WaitForLog("removed from the queue after 2 failed attempts"));
                    // One more timeout's worth of traffic (heartbeats every 300 ms) shows no third send.
                    var reports = 0;
                    // Nothing was read before this loop, so the two earlier AlarmReports are still
                    // waiting in the socket and are counted here along with anything sent later.
                    for (var until = DateTime.UtcNow.AddSeconds(1.5); DateTime.UtcNow < until;)
                    {
                        reports += Wire.ReadIcd002(stream).Name.LocalName == "AlarmReport" ? 1 : 0;
                    }
                    Assert.Equal(2, reports);
                }
            }
        }

        [Fact]
        public void BadXmlIsLoggedAndARemoteCloseDropsTheClient()
        {
            var port = Wire.FreeTcpPort();
            using (var host = new PluginHost(typeof(ICD002Interface).Assembly, "ICD002Interface", new Icd002Config { TcpServer = new TcpXmlServer { Port = port } }))
            {
                host.Start();
                using (var client = Wire.Connect(port))
                {
                    var stream = client.GetStream();
                    // A truncated document cannot be parsed and must be reported as invalid.
                    Wire.WriteIcd002(stream, "<AlarmAcceptedReport UniqueId=");
                    Assert.True(host.WaitForLog("Incoming message is invalid"));
                    // Well-formed XML with an unknown root name reaches the data handler, which
                    // logs it instead.
                    Wire.WriteIcd002(stream, "<SomethingElse />");
                    Assert.True(host.WaitForLog("OnNewXmlDataHandler:"));

                    // Shutting down both directions before Close makes the server see the remote
                    // close and log the disconnect.
                    client.Client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    client.Close();
                    Assert.True(host.WaitForLog(": Disconnected"));
                }
            }
        }
    }
}
