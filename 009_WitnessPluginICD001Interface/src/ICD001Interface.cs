/*
 * Turns server events into XML reports and sends them to clients through a TCP server and a UDP
 * sender, and answers XML commands that arrive over TCP. Start loads the config, creating and
 * saving a default if none exists. It then starts whichever transports are enabled, subscribes to
 * server events and arms the pump timer; Stop undoes these steps in roughly reverse order. Event
 * handlers send camera, alarm, track and size-classification reports as soon as the events arrive.
 * The pump timer sends buffered tracks, status reports built from the cached module statuses, and
 * heartbeats on ticks where no other report went out. Every report goes through
 * SendMessageToNetworkWithSender, which stamps a Sender and writes to each enabled transport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Enums;
using Witness.Canary.Common.Events;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Common.Events;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Plugin.ICD001Interface.Connections;
using Witness.Plugin.ICD001Interface.Commands;
using Witness.Plugin.ICD001Interface.Reports;

namespace Witness.Plugin.ICD001Interface
{
    /// <summary>
    /// NonShared creation gives each import its own instance, so the timer, transports and cached
    /// statuses belong to one plugin instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export("ICD001Interface", typeof(ICanaryPlugin))]
    public class ICD001Interface : CanaryPlugin
    {
        private const string PluginName = "ICD001 XML Plugin";
        /// <summary>
        /// Drives OnPumpTimer, which handles every periodic send; it stays idle until Start arms it
        /// with the configured interval.
        /// </summary>
        private readonly ITimer _pumpTimer;
        /// <summary>
        /// Both timestamps start at DateTime.MinValue, so the first pump tick that passes its other
        /// checks sends a status report or heartbeat at once.
        /// </summary>
        private DateTime _lastStatusSentTime;
        private DateTime _lastHeartBeatSentTime;
        /// <summary>
        /// Time of the last buffered track send; Start resets it, so the first buffered send waits
        /// a full TrackTransmitInterval.
        /// </summary>
        private DateTime _lastTrackAccess;
        /// <summary>
        /// Guards _moduleInfoStatuses, which the module-status event handler replaces and the pump
        /// timer thread reads in SendStatusReport.
        /// </summary>
        private readonly object _moduleInfoStatusesLock =new object();
        private readonly IXmlTcpServerInterface _xmlTcpServerInterface;
        private readonly IUdpInterface _xmlUdpInterface;
        /// <summary>
        /// Replaced as a whole under the lock and never changed in place, so a snapshot taken under
        /// the lock stays consistent.
        /// </summary>
        private IEnumerable<IModuleInfoStatus> _moduleInfoStatuses;
        private readonly ICanaryPluginServer _server;
        private readonly ICommandParser _commandParser;

        [ImportingConstructor]
        public ICD001Interface(IPluginParameter args) : base(args)
        {
            TypeOfConfig = typeof(PluginConfig);
            _server = args.PluginServer;
            // The -1, -1 arguments are the same values Stop passes to Change to halt the timer, so
            // it does not fire before Start.
            _pumpTimer = new GalvazaTimer(OnPumpTimer, null, -1, -1);
            _xmlTcpServerInterface = new XmlTcpServerInterface();
            _xmlUdpInterface = new UdpInterface();
            _commandParser = new CommandParser(_server, PluginName);
            // Fixed id under which the plugin registers and refreshes itself as a module with the
            // server, and which Stop later removes.
            UniqueId = new Guid("{8035EC2E-C354-4C7A-BCAB-5F1665987AB9}");
        }

        /// <summary>
        /// Takes the config and both transports from the caller instead of creating them, and
        /// leaves UniqueId unset.
        /// </summary>
        public ICD001Interface(ICanaryPluginServer server, IPluginConfigICD001 config, IUdpInterface udpInterface, IXmlTcpServerInterface tcpInterface) : base(new PluginParameter { PluginServer = server })
        {
            TypeOfConfig = typeof(PluginConfig);
            PluginConfig = config;
            _server = server;
            _pumpTimer = new GalvazaTimer(OnPumpTimer, null, -1, -1);
            _xmlTcpServerInterface = tcpInterface;
            _xmlUdpInterface = udpInterface;
            _commandParser = new CommandParser(_server, PluginName);
        }

        /// <summary>
        /// Swaps the timer created by the chained constructor for the supplied one and points its
        /// callback at OnPumpTimer.
        /// </summary>
        public ICD001Interface(ICanaryPluginServer server, IPluginConfigICD001 config, IUdpInterface udpInterface, IXmlTcpServerInterface tcpInterface, ITimer testTimer) : this(server, config, udpInterface, tcpInterface)
        {
            _pumpTimer = testTimer;
            _pumpTimer.Callback = OnPumpTimer;
        }

        /// <summary>
        /// A direct cast: it gives null when PluginConfig is null and throws if PluginConfig is
        /// some other type.
        /// </summary>
        private IPluginConfigICD001 Config => (IPluginConfigICD001)PluginConfig;

        public override string Name => PluginName;

        public override void Start()
        {
            base.Start();

            _lastTrackAccess = DateTime.UtcNow;
            GetPluginConfig();

            // With no stored config, a default one is created and saved through
            // UpdatePluginConfig, so the code below always has settings to read.
            if (Config == null)
            {
                PluginConfig = new PluginConfig();
                UpdatePluginConfig(Config);
            }
            // Each transport start returns early when its config section is disabled; both start
            // before the event handlers are hooked up.
            StartTcpServer();
            StartUdpServer();
            Server.OnNewCameraStatus += OnNewCameraStatusHandler;
            Server.OnAlarmChange += OnAlarmChangeHandler;
            Server.OnNewTrack += OnNewTrackHandler;
            Server.OnModuleInfoStatusUpdated += OnModuleInfoStatusHandler;
            Server.OnLaneCountClassifyUpdated += OnLaneCountClassifyHandler;
            Server.OnNewICDMessage += OnNewICDMessage;
            _commandParser.OnReportMessage += ReportMessageHandler;

            // Takes the current statuses so that status reports can go out before the first update
            // event arrives.
            lock (_moduleInfoStatusesLock)
            {
                _moduleInfoStatuses = Server.GetModuleInfoStatuses();
            }

            if (Config == null) return;
            ReportMessage("Track output mode: " + Config.TrackOutputMode + ".");
            // The same value is used as the due time and the period, so the first tick comes one
            // interval after Start.
            _pumpTimer.Change(Config.PumpTimerInterval, Config.PumpTimerInterval);

            if (!Config.MonitorClientHealth) return;
            // Registers the plugin as a module; heartbeats from clients then refresh it through
            // ModuleInfoRaise in OnNewXmlDataHandler.
            _server.ModuleInfoRaise(UniqueId, 0, Name, ModuleInfoType.CanaryPlugin, null);
        }

        public override void Stop()
        {
            // The timer is halted first, so no pump tick sends through transports that are being
            // shut down.
            _pumpTimer.Change(-1, -1);
            if (Config != null && Config.MonitorClientHealth)
            {
                _server.ModuleInfoRemove(UniqueId);
            }
            Server.OnNewTrack -= OnNewTrackHandler;
            Server.OnAlarmChange -= OnAlarmChangeHandler;
            Server.OnNewCameraStatus -= OnNewCameraStatusHandler;
            Server.OnModuleInfoStatusUpdated -= OnModuleInfoStatusHandler;
            Server.OnLaneCountClassifyUpdated -= OnLaneCountClassifyHandler;
            Server.OnNewICDMessage -= OnNewICDMessage;
            _commandParser.OnReportMessage -= ReportMessageHandler;
            // Transports stop only after every handler is detached, so no event can reach a
            // stopped transport.
            StopUdpServer();
            StopTcpServer();
            base.Stop();
        }

        protected override void OnNewCameraStatusHandler(object sender, OnNewCameraStatusEventArgs e)
        {
            if (!Config.AutoSendCameraReport)
                return;

            SendMessageToNetworkWithSender(new CameraReport(e.CameraId, e.IsActive, e.MoveType, e.TrackId, e.UniqueTrackId));

        }

        protected override void OnAlarmChangeHandler(object sender, OnAlarmChangeEventArgs e)
        {
            if (!Config.AutoSendAlarmReport)
                return;

            SendMessageToNetworkWithSender(new AlarmReport(e.Alarm));
        }

        protected override void OnNewTrackHandler(object sender, OnNewTrackEventArgs e)
        {
            // With buffered output, tracks are sent from the server's TrackBuffer by the pump
            // timer instead of from here.
            if (Config.BufferTrackOutput || Config.TrackOutputMode == CanaryTrackOutputMode.Buffer )
                return;

            var validTrack = true;

            // Modes not listed here keep validTrack true, so every track is sent.
            switch (Config.TrackOutputMode)
            {
                case CanaryTrackOutputMode.AlarmOnly:
                    // A track passes only if at least one of its alarms has a type other than
                    // None.
                    validTrack = (e.Track.Threat.Alarms != null && e.Track.Threat.Alarms.Count > 0 && e.Track.Threat.Alarms.Any(a => a.AlarmConfig.AlarmType != AlarmType.None));
                    break;
                case CanaryTrackOutputMode.BrokenRule:
                    validTrack = (e.Track.Threat.RulesBroken != null && e.Track.Threat.RulesBroken.Length > 0);
                    break;
            }

            if (!validTrack )
                return;

            SendMessageToNetworkWithSender(new TrackReport(e.Track, Server.Radars, Server.RadarModels, Server.PiccadillyGlobalConfig.ClassificationModels));

        }

        protected override void OnModuleInfoStatusHandler(object send, ModuleInfoStatusEventArgs e)
        {
            lock (_moduleInfoStatusesLock)
            {
                // Copies the statuses into a new list, so later changes to the event's collection
                // do not reach the cache.
                _moduleInfoStatuses = new List<IModuleInfoStatus>(e.Statuses);
            }
        }

        private void OnLaneCountClassifyHandler(object sender, OnLaneBlockCountClassifyUpdatedEventArgs e)
        {
            SendMessageToNetworkWithSender(new SizeClassificationReport(e));
        }

        private void OnNewICDMessage(object sender, CanaryICDMessageEventArgs canaryIcdMessageEventArgs)
        {

            // Only size-classification messages are forwarded; all other ICD messages are ignored
            // here.
            if (!(canaryIcdMessageEventArgs.Message is ISizeClassificationMessage)) 
                return;

            var clsMessage = canaryIcdMessageEventArgs.Message as SizeClassificationMessage;
            
            SendMessageToNetworkWithSender(new SizeClassificationReport(clsMessage));
        }

        private void OnPumpTimer(object state)
        {
            // Holds the result of the last report attempted in this tick, so a status check that
            // sends nothing overwrites an earlier successful track send.
            var messageSent = false;
            try
            {
                // Example: with TrackTransmitInterval 500 and a last send at time t, the next
                // buffered send happens on the first tick at or after t + 500 ms.
                if (Config.BufferTrackOutput && Config.TrackOutputMode != CanaryTrackOutputMode.Buffer && _lastTrackAccess.AddMilliseconds(Config.TrackTransmitInterval) <= DateTime.UtcNow)
                {
                    messageSent = SendTrackReport();
                }
                // The interval is in seconds, and a value of 0 or less turns status reports off.
                if (Config.StatusReportInterval > 0 && DateTime.UtcNow >= _lastStatusSentTime.AddSeconds(Config.StatusReportInterval))
                {
                    messageSent = SendStatusReport();
                }
                // Example: with HeartbeatInterval 5, a heartbeat goes out on a tick that sent
                // nothing when at least 5 s have passed since the last heartbeat.
                if (!messageSent && DateTime.UtcNow >= _lastHeartBeatSentTime.AddSeconds(Config.HeartbeatInterval))
                {
                    SendHeartBeat();
                }
            }
            catch (Exception e)
            {
                // Errors are logged instead of being thrown out of the timer callback, and the
                // next tick tries again.
                ReportMessage("Error processing pump timer action: " + e.Message + Environment.NewLine + e.StackTrace, LogLevel.Error);
            }
        }

        private bool SendStatusReport()
        {
            if (!Config.AutoSendStatusReport)
            {
                return false;
            }

            lock (_moduleInfoStatusesLock)
            {
                // No statuses means nothing is sent and the timestamp stays unchanged, so every
                // tick tries again.
                if (!_moduleInfoStatuses.Any())
                {
                    return false;
                }
                // ToList takes the snapshot while the lock is held, so the report does not depend
                // on the cache after the lock is released.
                SendMessageToNetworkWithSender(new StatusReport(_moduleInfoStatuses.ToList(), Server.Radars));
            }
            _lastStatusSentTime = DateTime.UtcNow;
            return true; 
        }

        private void SendHeartBeat()
        {
            // With no Piccadilly connection the heartbeat and its timestamp are skipped, so every
            // following tick tries again.
            if (!Server.IsPiccadillyConnected) return;

            // A heartbeat is an ICD message with an empty payload; its raw bytes are sent on both
            // transports.
            var hbPacket = new ICDMessage("") { MessageType = ICDMessage.MessageTypes.Heartbeat };

            SendHeartbeatToNetwork(hbPacket.TotalBytes());
            _lastHeartBeatSentTime = DateTime.UtcNow;
        }

        private bool SendTrackReport()
        {
            if (!Server.TrackBuffer.Any())
            {
                return false;
            }

            var tracksToSend = GetTracksToSendFromBuffer();

            if (!tracksToSend.Any())
            {
                return false;
            }

            // A value of 0 or less sends all tracks in one report; otherwise they are split, for
            // example 25 tracks with a maximum of 10 go out as 10, 10 and 5.
            if (Config.MaxTracksPerMessage <= 0)
            {
                SendMessageToNetworkWithSender(new TrackReport(tracksToSend, Server.Radars, Server.RadarModels,
                    Server.PiccadillyGlobalConfig.ClassificationModels));
            }
            else
            {
                var trackList = tracksToSend.Chunk(Config.MaxTracksPerMessage);
                foreach (var tl in trackList)
                {
                    SendMessageToNetworkWithSender(new TrackReport(tl, Server.Radars, Server.RadarModels,
                        Server.PiccadillyGlobalConfig.ClassificationModels));
                }
            }
            // Updated only when something was sent, so an empty or fully filtered buffer is
            // checked again on the next tick.
            _lastTrackAccess = DateTime.UtcNow;
            return true;
        }

        private List<ITrack> GetTracksToSendFromBuffer()
        {
            List<ITrack> tracksToSend;
            // Applies the same AlarmOnly and BrokenRule filters as OnNewTrackHandler; any other
            // mode takes the whole buffer.
            switch (Config.TrackOutputMode)
            {
                case CanaryTrackOutputMode.AlarmOnly:
                    {
                        tracksToSend = Server.TrackBuffer.Values.Where(t => t.Threat.Alarms != null && t.Threat.Alarms.Count > 0 && t.Threat.Alarms.Any(a => a.AlarmConfig.AlarmType != AlarmType.None)).ToList();
                    }
                    break;
                case CanaryTrackOutputMode.BrokenRule:
                    {
                        tracksToSend = Server.TrackBuffer.Values.Where(t => t.Threat.RulesBroken != null && t.Threat.RulesBroken.Length > 0).ToList();
                    }
                    break;
                default:
                    {
                        tracksToSend = Server.TrackBuffer.Values.ToList();
                    }
                    break;
            }
            return tracksToSend;
        }

        private void StartTcpServer()
        {
            // When TCP is disabled, no handlers are attached and the server is not started.
            if (!Config.TcpServer.Enabled) return;

            _xmlTcpServerInterface.OnReportMessage += ReportMessageHandler;
            _xmlTcpServerInterface.Port = Config.TcpServer.Port;
            _xmlTcpServerInterface.OnIOError += OnTcpServerIoErrorHandler;
            _xmlTcpServerInterface.OnClientConnectionChanged += OnClientConnectionChangedHandler;
            _xmlTcpServerInterface.OnNewXmlData += OnNewXmlDataHandler;
            _xmlTcpServerInterface.Start();

        }
        /// <summary>
        /// Client heartbeats refresh the plugin's module entry when health monitoring is on;
        /// message types other than Heartbeat and Xml are dropped.
        /// </summary>
        private void OnNewXmlDataHandler(object sender, NewICDMessageArgs msgArgs)
        {
            if (msgArgs.Message.MessageType == ICDMessage.MessageTypes.Heartbeat)
            {
                if (Config.MonitorClientHealth)
                {
                    _server.ModuleInfoRaise(UniqueId);
                }
                ReportMessage("Heartbeat received.");
                return;
            }
            if (msgArgs.Message.MessageType != ICDMessage.MessageTypes.Xml)
                return;

            ReportMessage("New XML message received. Length:" + msgArgs.Message.MessageLength);

            var processCommand = msgArgs.Message.MessageAsXml();
            // The client's IP address is passed to the parser, and a reply goes back only when the
            // parser returns one.
            var response = _commandParser.Parse(processCommand, msgArgs.Client.ClientIPAddress);
            if (response != null)
            {
                _xmlTcpServerInterface.SendMessage(response);
            }
        }
        private void ReportMessageHandler(object sender, OnTextMessageEventArgs e)
        {
            ReportMessage(e.Message, e.MessageLogLevel);
        }
        private void StopTcpServer()
        {
            if (_xmlTcpServerInterface == null)
                return;

            _xmlTcpServerInterface.Stop();

            _xmlTcpServerInterface.OnIOError -= OnTcpServerIoErrorHandler;
            _xmlTcpServerInterface.OnClientConnectionChanged -= OnClientConnectionChangedHandler;
            _xmlTcpServerInterface.OnNewXmlData -= OnNewXmlDataHandler;
            _xmlTcpServerInterface.OnReportMessage -= ReportMessageHandler;
        }
        private void StartUdpServer()
        {
            if (!Config.UdpServer.Enabled) return;

            // UDP sends go to the configured remote address and port.
            _xmlUdpInterface.RemoteIPAddress = Config.UdpServer.RemoteIPAddress;
            _xmlUdpInterface.Port = Config.UdpServer.Port;
            _xmlUdpInterface.OnIOError += OnUdpServerIoErrorHandler;
            _xmlUdpInterface.OnReportMessage += ReportMessageHandler;
            _xmlUdpInterface.Start();
        }
        private void StopUdpServer()
        {
            if (_xmlUdpInterface == null) 
                return;

            _xmlUdpInterface.OnIOError -= OnUdpServerIoErrorHandler;
            _xmlUdpInterface.Stop();
            _xmlUdpInterface.OnReportMessage -= ReportMessageHandler;
        }

        private void OnTcpServerIoErrorHandler(object sender, ClientIOErrorEventArgs e)
        {
            var errReport = e.ErrMessage;
            // When the sender is a client connection, the log line names that client's address.
            var client = sender as XmlClientConnectionHandler;

            if (client != null) errReport = "Client Error: " + client.ClientIPAddress + " : " + e.ErrMessage;

            ReportMessage(errReport, LogLevel.Error);
        }

        private void OnClientConnectionChangedHandler(object sender, TcpClientArgs e)
        {
            ReportMessage("Client connection changed: " + e.Client.ClientIPAddress + " : " + e.State, LogLevel.Warn);

            // A newly connected client is sent every active alarm directly; when UDP is enabled
            // those alarms are also sent over UDP.
            if (!Config.AutoSendAlarmReport || e.State != ConnectionState.Connected)
                return;

            SendAllActiveAlarmMessages(e.Client);
        }
        private void OnUdpServerIoErrorHandler(object sender, ClientIOErrorEventArgs e)
        {
            // A UDP I/O error stops the UDP sender, and nothing here starts it again.
            if (_xmlUdpInterface != null && _xmlUdpInterface.IsStarted)
                _xmlUdpInterface.Stop();

            ReportMessage("UDP Server error: " + e.Source + Environment.NewLine + e.ErrMessage, LogLevel.Error);
        }

        private void SendAllActiveAlarmMessages(XmlClientConnectionHandler client)
        {
            var activeAlarms = _server.ActiveAlarms;

            foreach (var alarm in activeAlarms)
            {
                SendMessageToNetworkWithSender(new AlarmReport(alarm), client);
            }
        }
       
        /// <summary>
        /// Sender is set again before the UDP send, so each transport's copy carries its own port
        /// and bound address.
        /// </summary>
        private void SendMessageToNetworkWithSender(ISender message, XmlClientConnectionHandler client = null)
        {
            if (Config.TcpServer.Enabled)
            {
                message.Sender = new Sender { SenderId = Name, NetworkPort = Config.TcpServer.Port *1,NetworkAddress =_xmlTcpServerInterface.BoundAddress };
                SendTcpMessage(message, client);
            }

            if (!Config.UdpServer.Enabled) return;

            message.Sender = new Sender { SenderId = Name, NetworkPort = Config.UdpServer.Port, NetworkAddress = _xmlUdpInterface.BoundAddress  };
            SendUdpMessage(message);
        }
        /// <summary>
        /// Heartbeats arrive as raw bytes, while reports sent through SendTcpMessage are passed as
        /// XML documents.
        /// </summary>
        private void SendHeartbeatToNetwork(object message)
        {
            if (_xmlTcpServerInterface != null && Config.TcpServer.Enabled)
            {
                _xmlTcpServerInterface.SendMessage((byte[])message);
            }
            if (_xmlUdpInterface != null && Config.UdpServer.Enabled)
            {
                _xmlUdpInterface.SendMessage((byte[])message);
            }
        }

        private void SendTcpMessage(object message, XmlClientConnectionHandler client = null)
        {
            if (_xmlTcpServerInterface == null || !Config.TcpServer.Enabled)
                return;

            // Without a client the overload with no target connection is used; with one, the
            // report goes to that connection.
            if (client == null)
            {
                _xmlTcpServerInterface.SendMessage(message.ToXMLDocument());
                return;
            }
            _xmlTcpServerInterface.SendMessage(message.ToXMLDocument(), client);
        }

        private void SendUdpMessage(object message)
        {
            if (_xmlUdpInterface == null || !Config.UdpServer.Enabled)
                return;
            // Over UDP, the XML string is wrapped in an ICD message and its framed bytes are sent.
            var icdMsg = new ICDMessage(message.ToXMLDocumentString());
            _xmlUdpInterface.SendMessage(icdMsg.TotalBytes());
        }
    }
}
