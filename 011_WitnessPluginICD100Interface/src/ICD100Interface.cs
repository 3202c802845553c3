/*
 * Exports a plugin that turns the server's tracks and radar health statuses into XML reports and
 * sends each one over a TCP server and a UDP sender, each only when enabled in config. Start loads
 * or creates config, starts the transports, subscribes to server events, sends the first status
 * reports and then arms a pump timer; Stop undoes these steps in reverse order. Tracks go out
 * either at once per track event or, when buffering is on, in per-radar batches from the server's
 * track buffer on each pump tick. The same tick resends radar statuses at an interval and reports
 * changes in the Piccadilly connection. A lock guards the cached radar statuses, which event
 * handlers replace and report senders read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Collections.Concurrent;
using System.Threading;
using Witness.Framework.Common;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Common.Events;
using Witness.Framework.Common.Extensions;
using Witness.Canary.Common.Enums;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.WCF;
using Witness.Plugin.ICD100Interface.Connections;
using Witness.Plugin.ICD100Protocol;

namespace Witness.Plugin.ICD100Interface
{
    /// <summary>
    /// NonShared creation makes MEF build a separate instance for each import instead of sharing
    /// one.
    /// </summary>
    [Export("ICD100Interface", typeof(ICanaryPlugin))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ICD100Interface : CanaryPlugin
    {
        /// <summary>
        /// Created with infinite due time and period, so it does not fire until Start arms it.
        /// </summary>
        private readonly ITimer _pumpTimer;
        /// <summary>
        /// UTC time of the last buffered track send. It starts at DateTime.MinValue, so the first
        /// tick with buffering on sends at once, and it stays unchanged while the buffer is empty.
        /// </summary>
        private DateTime _lastTrackAccess;
        /// <summary>
        /// UTC time of the last full status report, compared with StatusTransmitIntervalSecs on
        /// each tick.
        /// </summary>
        private DateTime _lastStatusSent;
        private readonly IXmlTcpServerInterface _xmlTcpServerInterface;
        private readonly IUdpInterface _xmlUdpInterface;
        private readonly object _moduleInfoStatusesLock = new object();
        /// <summary>
        /// Radar-only snapshot of module statuses. It is null until the first non-empty update and
        /// is replaced as a whole under the lock.
        /// </summary>
        private IEnumerable<IModuleInfoStatus> _moduleInfoStatuses;
        /// <summary>
        /// Piccadilly connection state last reported, so a report goes out only when the state
        /// changes.
        /// </summary>
        private bool _lastPiccadillyConnectedStatus;

        /// <summary>
        /// Used by MEF; creates its own UDP and TCP transports and leaves config to be loaded in
        /// Start.
        /// </summary>
        [ImportingConstructor]
        public ICD100Interface(IPluginParameter args)
            : base(args)
        {
            TypeOfConfig = typeof(PluginConfig);
            _pumpTimer = new GalvazaTimer(OnPumpTimer, null, Timeout.Infinite , Timeout.Infinite );
            _xmlUdpInterface = new UdpInterface();
            _xmlTcpServerInterface = new XmlTcpServerInterface();
        }

        /// <summary>
        /// Takes config and both transports from the caller instead of creating them; the pump
        /// timer is still created here.
        /// </summary>
        public ICD100Interface(ICanaryPluginServer server, IPluginConfigICD100 config, IUdpInterface udpServer, IXmlTcpServerInterface tcpServer)
            : base(new PluginParameter { PluginServer = server })
        {
            TypeOfConfig = typeof(PluginConfig);

            PluginConfig = config;

            _xmlUdpInterface = udpServer;
            _xmlTcpServerInterface = tcpServer;

            _pumpTimer = new GalvazaTimer(OnPumpTimer, null, Timeout.Infinite , Timeout.Infinite );
        }

        /// <summary>
        /// Swaps in the supplied timer and points its callback at OnPumpTimer, so ticks come from
        /// that timer; UniqueId is also fixed to a set value.
        /// </summary>
        public ICD100Interface(ICanaryPluginServer server, IPluginConfigICD100 config, IUdpInterface udpServer, IXmlTcpServerInterface tcpServer, ITimer timer)
            : this(server, config, udpServer, tcpServer)
        {
            _pumpTimer = timer;
            _pumpTimer.Callback = OnPumpTimer;
            UniqueId = new Guid("{AEB54417-A932-4E6E-9E2E-E211CC570CF9}");
        }

        private IPluginConfigICD100 Config { get { return (IPluginConfigICD100)PluginConfig; } }

        public override string Name { get { return "ICD100 XML Plugin"; } }

        public override void Start()
        {
            base.Start();

            GetPluginConfig();

            // When loading yields no config, a PluginConfig with its constructor defaults is
            // created and stored through UpdatePluginConfig.
            if (Config == null)
            {
                PluginConfig = new PluginConfig();
                UpdatePluginConfig(Config);
            }

            // The transports start before the first reports below so those reports have a
            // transport to go to.
            StartTcpServer();
            StartUdpServer();

            // Event subscriptions come before the status cache is seeded from the server's current
            // list.
            Server.OnNewTrack += OnNewTrackHandler;
            Server.OnModuleInfoStatusUpdated += OnModuleInfoStatusHandler;
            UpdateModuleInfoStatuses(Server.GetModuleInfoStatuses());

            SendStatusReport();

            // Seeds the stored Piccadilly state so the pump timer reports only later changes.
            _lastPiccadillyConnectedStatus = Server.IsPiccadillyConnected;
            SendPiccadillyStatusReport();

            // Armed only after everything above is set up; PumpTimerInterval serves as both due
            // time and period.
            _pumpTimer.Change(Config.PumpTimerInterval, Config.PumpTimerInterval);
        }

        public override void Stop()
        {
            // Disarms the timer before the event handlers are removed and the transports stopped.
            _pumpTimer.Change(Timeout.Infinite, Timeout.Infinite);

            Server.OnNewTrack -= OnNewTrackHandler;
            Server.OnModuleInfoStatusUpdated -= OnModuleInfoStatusHandler;

            StopUdpServer();
            StopTcpServer();

            base.Stop();
        }

        /// <summary>
        /// Sends one detection report per new track, and only when buffering is off; with buffering
        /// on, the pump timer sends tracks instead.
        /// </summary>
        protected override void OnNewTrackHandler(object sender, OnNewTrackEventArgs e)
        {
            if (Config.BufferTrackOutput || Config.TrackOutputMode == CanaryTrackOutputMode.None) return;

            // All mode matches neither case below, so send stays true.
            var send = true;
            switch (Config.TrackOutputMode)
            {
                case CanaryTrackOutputMode.AlarmOnly:
                    // A track needs at least one alarm whose type is not Interference; a track
                    // with only Interference alarms is dropped.
                    send = e.Track.Threat.Alarms != null && e.Track.Threat.Alarms.Count > 0 && e.Track.Threat.Alarms.Any(a => a.AlarmConfig.AlarmType != AlarmType.Interference);
                    break;
                case CanaryTrackOutputMode.BrokenRule:
                    // A track is sent only if its RulesBroken array is non-null and non-empty.
                    send = e.Track.Threat.RulesBroken != null && e.Track.Threat.RulesBroken.Length > 0;
                    break;
            }
            if (!send) return;

            SendMessageToNetwork(new DeviceDetectionReport(e.Track, Server.Radars, Server.RadarModels, Server.PiccadillyGlobalConfig.ClassificationModels));
        }

        protected override void OnModuleInfoStatusHandler(object send, ModuleInfoStatusEventArgs e)
        {
            // Every status in the event updates the cache, and an empty list leaves the cache
            // unchanged.
            UpdateModuleInfoStatuses(e.Statuses.ToList());
            // Only radar statuses flagged Changed are reported here; the full set goes out on the
            // regular status interval.
            SendChangedStatusReport(e.Statuses.Where(m => m.Type == ModuleInfoType.Radar).ToList());
        }

        /// <summary>
        /// Keeps only radar-type entries, so a non-empty input with no radars replaces the cache
        /// with an empty list.
        /// </summary>
        private void UpdateModuleInfoStatuses(List<IModuleInfoStatus> moduleInfoStatuses)
        {
            lock (_moduleInfoStatusesLock)
            {
                if (moduleInfoStatuses.Any())
                {
                    _moduleInfoStatuses = new List<IModuleInfoStatus>(moduleInfoStatuses.Where(m => m.Type == ModuleInfoType.Radar).ToList());
                }
            }
        }

        /// <summary>
        /// With a client, TCP output goes to that client only while UDP still gets every report;
        /// without one, TCP output goes to all clients. Each cached status is paired with the radar
        /// whose UniqueId matches.
        /// </summary>
        private void SendStatusReport(XmlClientConnectionHandler client = null)
        {
            if (_moduleInfoStatuses != null)
            {
                lock (_moduleInfoStatusesLock)
                {
                    // The loop runs over a copy made while the lock is held.
                    var module = _moduleInfoStatuses.ToList();

                    module.ForEach(m => SendMessageToNetwork(new DeviceStatusReport(m, Server.Radars.First(r => r.UniqueId == m.UniqueId), Server.RadarModels), client));
                }
            }
            
            // Set even when nothing was cached, so the interval restarts either way.
            _lastStatusSent = DateTime.UtcNow;
        }

        /// <summary>
        /// Uses the same radar lookup as SendStatusReport but sends only to all clients and only
        /// statuses marked Changed.
        /// </summary>
        private void SendChangedStatusReport(IEnumerable<IModuleInfoStatus> moduleInfoStatuses)
        {
            moduleInfoStatuses.Where(m => m.Changed).ToList().ForEach(m => SendMessageToNetwork(new DeviceStatusReport(m, Server.Radars.First(r => r.UniqueId == m.UniqueId), Server.RadarModels)));
        }

        /// <summary>
        /// Builds a status for Piccadilly with a new Guid on each call and Healthy health; only the
        /// connection status comes from the server.
        /// </summary>
        private void SendPiccadillyStatusReport()
        {
            SendMessageToNetwork(
                new DeviceStatusReport(new ModuleInfoStatus(new ModuleChildInfo(
                                                                Guid.NewGuid(), 
                                                                1, 
                                                                "Piccadilly", 
                                                                ModuleInfoType.Module, 
                                                                new List<IHealthInfo>()))
                    {
                        ConnectionStatus = Server.IsPiccadillyConnected
                                               ? ConnectionStatus.Online
                                               : ConnectionStatus.Offline,
                        HealthStatus = HealthStatus.Healthy
                    }));
        }

        
        /// <summary>
        /// Exceptions from any step are logged, and the steps after the failing one are skipped for
        /// that tick.
        /// </summary>
        private void OnPumpTimer(object state)
        {
            try
            {
                // With defaults, a batch goes once at least 1000 ms have passed since the last
                // one, and the pump interval of 500 sets how often this is checked.
                if (Config.BufferTrackOutput && _lastTrackAccess.AddMilliseconds(Config.TrackTransmitInterval) <= DateTime.UtcNow)
                {
                    SendTrackReport();
                }

                // A zero or negative StatusTransmitIntervalSecs turns regular reports off even
                // when SendRegularHealthStatus is true.
                if (Config.SendRegularHealthStatus && Config.StatusTransmitIntervalSecs > 0 && _lastStatusSent.AddSeconds(Config.StatusTransmitIntervalSecs) <= DateTime.UtcNow)
                {
                    SendStatusReport();
                }

                if (_lastPiccadillyConnectedStatus != Server.IsPiccadillyConnected)
                {
                    _lastPiccadillyConnectedStatus = Server.IsPiccadillyConnected;
                    SendPiccadillyStatusReport();
                }
            }
            catch (Exception e)
            {
                ReportMessage("Error processing pump timer action: " + e.Message + Environment.NewLine + e.StackTrace, LogLevel.Error);
            }
        }

        /// <summary>
        /// Sends the filtered buffer grouped by radar, matching a track's SenderId to a radar's
        /// ObjectId; a track whose sender matches no radar is not sent.
        /// </summary>
        private void SendTrackReport()
        {
            // An empty buffer returns before the timestamp update, so the next tick checks again.
            if (!Server.TrackBuffer.Any()) return;

            var trackList = GetTracksToSendFromBuffer();

            foreach (var radar in Server.Radars.ToList())
            {
                var tracksForRadar = trackList.Where(t => t.SenderId == radar.ObjectId).ToList();
                
                if(tracksForRadar.Any())
                { 
                    // A zero or negative MaxTracksPerMessage sends all of a radar's tracks in one
                    // report.
                    if (Config.MaxTracksPerMessage <= 0)
                    {
                        SendMessageToNetwork(new DeviceDetectionReport(tracksForRadar, radar, Server.RadarModels, Server.PiccadillyGlobalConfig.ClassificationModels));
                    }
                    else
                    {
                        // Splits the radar's tracks into groups of at most MaxTracksPerMessage;
                        // for example 23 tracks with a limit of 10 give reports of 10, 10 and 3.
                        var chunks = tracksForRadar.Chunk(Config.MaxTracksPerMessage);

                        foreach (var chunk in chunks)
                        {
                            SendMessageToNetwork(new DeviceDetectionReport(chunk, radar, Server.RadarModels, Server.PiccadillyGlobalConfig.ClassificationModels));
                        }
                    }
                }
            }

            // Set after any non-empty buffer, even if no track passed the filter or matched a
            // radar.
            _lastTrackAccess = DateTime.UtcNow;
        }

        /// <summary>
        /// Uses the same filters as OnNewTrackHandler; None falls to the default case and
        /// returns every buffered track.
        /// </summary>
        private List<ITrack> GetTracksToSendFromBuffer()
        {
            List<ITrack> trackList;
            switch (Config.TrackOutputMode)
            {
                case CanaryTrackOutputMode.AlarmOnly:
                    // Tracks are read from the buffer values and not removed here.
                    trackList =
                        Server.TrackBuffer.Values.Where(
                            t =>
                            t.Threat.Alarms != null && t.Threat.Alarms.Count > 0 && t.Threat.Alarms.Any(a => a.AlarmConfig.AlarmType != AlarmType.Interference))
                            .ToList();
                    break;
                case CanaryTrackOutputMode.BrokenRule:
                    trackList = Server.TrackBuffer.Values.Where(t => t.Threat.RulesBroken != null && t.Threat.RulesBroken.Length > 0).ToList();
                    break;
                default:
                    trackList = Server.TrackBuffer.Values.ToList();
                    break;
            }
            return trackList;
        }

        private void StartTcpServer()
        {
            // When the TCP server is disabled, no port is set, no handlers are attached and the
            // server is not started.
            if (!Config.TcpServer.Enabled) return;

            _xmlTcpServerInterface.Port = Config.TcpServer.Port;
            _xmlTcpServerInterface.OnIOError += OnTcpServerIoErrorHandler;
            _xmlTcpServerInterface.OnClientConnectionChanged += OnClientConnectionChangedHandler;
            _xmlTcpServerInterface.Start();

            ReportMessage("TCP Server Started. Listening on: " + Config.TcpServer.Port);
        }

        private void StopTcpServer()
        {
            // Checks the same Enabled flag as StartTcpServer, so handlers are removed only where
            // Start attached them.
            if (_xmlTcpServerInterface == null || !Config.TcpServer.Enabled) return;

            _xmlTcpServerInterface.Stop();
            _xmlTcpServerInterface.OnIOError -= OnTcpServerIoErrorHandler;
            _xmlTcpServerInterface.OnClientConnectionChanged -= OnClientConnectionChangedHandler;
            ReportMessage("TCP Server Stopped.");
        }

        private void StartUdpServer()
        {
            if (!Config.UdpServer.Enabled) return;

            // UDP reports go to the configured remote address and port.
            _xmlUdpInterface.RemoteIPAddress = Config.UdpServer.RemoteIPAddress;
            _xmlUdpInterface.Port = Config.UdpServer.Port;
            _xmlUdpInterface.OnIOError += OnUdpServerIoErrorHandler;
            _xmlUdpInterface.Start();

            ReportMessage("UDP Server Started. Remote Address: " + Config.UdpServer.RemoteIPAddress + ", " + Config.UdpServer.Port + ".");
        }

        private void StopUdpServer()
        {
            if (_xmlUdpInterface == null || !Config.UdpServer.Enabled) return;

            _xmlUdpInterface.Stop();
            _xmlUdpInterface.OnIOError -= OnUdpServerIoErrorHandler;
            ReportMessage("UDP Server Stopped.");
        }


        private void OnTcpServerIoErrorHandler(object sender, ClientIOErrorEventArgs e)
        {
            string msg = e.ErrMessage;

            // Errors raised by a client get that client's address prefixed; other errors log the
            // bare message.
            if (sender is XmlClientConnectionHandler)
            {
                var client = sender as XmlClientConnectionHandler;
                msg = "Client Error: " + client.ClientIPAddress + " : " + e.ErrMessage;
            }

            ReportMessage(msg, LogLevel.Error);
        }
        
        /// <summary>
        /// Any connection change, whatever its State, sends the full cached status list to that
        /// client.
        /// </summary>
        private void OnClientConnectionChangedHandler(object sender, TcpClientArgs e)
        {
            ReportMessage("Client connection changed: " + e.Client.ClientIPAddress + " : " + e.State, LogLevel.Debug);

            if (e.Client != null)
            {
                SendStatusReport(e.Client);
            }
        }

        /// <summary>
        /// Stops the UDP sender on any error; in this class only Start starts it again.
        /// </summary>
        private void OnUdpServerIoErrorHandler(object sender, ClientIOErrorEventArgs e)
        {
            if (_xmlUdpInterface != null && _xmlUdpInterface.IsStarted)
            {
                _xmlUdpInterface.Stop();
            }
            
            ReportMessage("UDP Server error: " + e.Source + Environment.NewLine +
                          e.ErrMessage, LogLevel.Error);
        }

        /// <summary>
        /// Every report goes to both transports, and each send checks its own Enabled flag. The
        /// message is turned into XML separately for TCP and for UDP.
        /// </summary>
        private void SendMessageToNetwork(object message, XmlClientConnectionHandler client = null)
        {
            SendTcpMessage(message, client);
            SendUdpMessage(message);
        }

        private void SendTcpMessage(object message, XmlClientConnectionHandler client = null)
        {
            if (_xmlTcpServerInterface != null && Config.TcpServer.Enabled)
            {
                if (client == null)
                {
                    _xmlTcpServerInterface.SendMessage(message.ToXMLDocument());
                }
                else
                {
                    _xmlTcpServerInterface.SendMessage(message.ToXMLDocument(), client);
                }
            }
        }

        private void SendUdpMessage(object message)
        {
            if (_xmlUdpInterface != null && Config.UdpServer.Enabled)
            {
                _xmlUdpInterface.SendMessage(message.ToXMLDocument());
            }
        }
    }
}
