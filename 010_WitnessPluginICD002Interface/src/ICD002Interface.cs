using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Common;
using Witness.Framework.Common.Events;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Core;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Plugin.ICD002Interface.ICD002;
using Witness.Plugin.ICD002Interface.Interface;
using EventArgs = System.EventArgs;
using XDocumentExtensions = Witness.Framework.Common.Extensions.XDocumentExtensions;

namespace Witness.Plugin.ICD002Interface
{
    /// <summary>
    /// Exported for MEF composition under the contract name "ICD002Interface"; NonShared gives each
    /// import its own instance, so the timer, queue and TCP server are never shared between hosts.
    /// </summary>
    [Export("ICD002Interface", typeof (ICanaryPlugin))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ICD002Interface : CanaryPlugin
    {
        /// <summary>
        /// Created stopped in the constructor and only armed in Start, so OnPumpTimer never runs
        /// before Config, the queue and the TCP server exist.
        /// </summary>
        private readonly Timer _pumpTimer;
        /// <summary>
        /// Counts pump ticks, not seconds; a heartbeat goes out once it reaches HeartbeatInterval,
        /// so the real period is roughly HeartbeatInterval times PumpTimerInterval.
        /// </summary>
        private int _heartbeatCounter;
        /// <summary>
        /// UTC time of the last status report, compared against
        /// StatusReportTransmissionIntervalSecs on every pump tick.
        /// </summary>
        private DateTime _statusLastSent;
        private TcpServerInterface _tcpServerInterface;
        private OutgoingMessageQueue _messageQueue;

        [ImportingConstructor]
        public ICD002Interface(IPluginParameter args)
            : base(args)
        {
            // Tells the base class which type to load the stored configuration as; Config casts
            // PluginConfig to IPluginConfigICD002, so this type must implement that interface.
            TypeOfConfig = typeof(PluginConfig);
            // Due time and period are both Infinite, so the timer exists but never fires until
            // Start calls Change.
            _pumpTimer = new Timer(OnPumpTimer, null, Timeout.Infinite, Timeout.Infinite);
            // Fixed identity used when raising this plugin's module info, so counters and logs see
            // the same module across restarts.
            UniqueId = new Guid("{B9437DF7-99A5-4F30-8229-F81DA99E5EE8}");
        }

        private IPluginConfigICD002 Config
        {
            get { return (IPluginConfigICD002)PluginConfig; }
        }

        public override string Name
        {
            get { return "ICD002 XML Plugin"; }
        }

        public override void Start()
        {
            // Look for the config, generate one if it doesn't exist
            GetPluginConfig();
            // With no stored config, a default one is created and saved, so the plugin can still
            // start on first run.
            if (Config == null)
            {
                PluginConfig = new PluginConfig();
                UpdatePluginConfig(Config);
            }

            // If still no configuration was found then exit - can't start
            if (Config == null)
            {
                ReportMessage("Could not get plugin config - plugin will not start.", LogLevel.Error);
                return;
            }

            // Created before StartTcpServer, which calls _messageQueue.Start; reversing the order
            // would fail there on a null queue.
            _messageQueue = new OutgoingMessageQueue(Config.AlarmResponseTimeout, Config.AlarmQueueCheckInterval, Config.AlarmQueueMaxRetries);
            _messageQueue.OnMessageReady += OnMessageReadyHandler;
            _messageQueue.OnReportMessage += OnReportMessageHandler;

            StartTcpServer();

            // Subscribed only after the queue and server exist, because the handlers use both.
            Server.OnAlarmChange += OnAlarmChangeHandler;
            Server.OnModuleInfoStatusUpdated += OnModuleInfoStatusHandler;

            // Set 60 seconds in the future, so the first periodic status report comes 60 seconds
            // plus one interval after start. For example, with a 300 s interval, that is about 360
            // s.
            _statusLastSent = DateTime.UtcNow.AddSeconds(60);
            // The interval is in milliseconds, and the timer is Threading.Timer, so OnPumpTimer
            // runs on pool threads and ticks can overlap if one runs longer than the interval.
            _pumpTimer.Change(Config.PumpTimerInterval, Config.PumpTimerInterval);

            base.Start();
        }

        public override void Stop()
        {
            // The timer is stopped first, so no pump tick sends through the TCP server while it is
            // being torn down.
            _pumpTimer.Change(Timeout.Infinite, Timeout.Infinite);
            // Stays null when Start returned early because no config was found.
            if (_messageQueue != null)
            {
                _messageQueue.Stop();
            }
            Server.OnAlarmChange -= OnAlarmChangeHandler;
            Server.OnModuleInfoStatusUpdated -= OnModuleInfoStatusHandler;

            StopTcpServer();
            base.Stop();
        }

        /// <summary>
        /// Active alarms are queued with retry until the client accepts them. Inactive ones become
        /// a clear report, or are dropped from the queue when they were never sent.
        /// </summary>
        protected override void OnAlarmChangeHandler(object sender, OnAlarmChangeEventArgs e)
        {
            if (e.Alarm == null)
            {
                return;
            }

            AlarmReport msg;
            string msgType;

            if (e.Alarm.IsActive)
            {
                msgType = "Fault";

                // Default to alarm report
                var alarmReport = new AlarmReport
                {
                    UniqueId = e.Alarm.UniqueId, 
                    SystemId = Config.SystemId, 
                    Description = e.Alarm.AlarmDescription,
                    Severity = ConvertAlarmPrioritytoAlarmSeverity(e.Alarm.AlarmConfig.Priority), 
                    SensorId = e.Alarm.AlarmSource != null ? e.Alarm.AlarmSource.SensorId : 0,
                    ANV = e.Alarm.AlarmSource != null ? e.Alarm.AlarmSource.AssetCode : null,
                    Reported = DateTime.UtcNow.ToLocalTime(),
                    Type = ConvertAlarmTypeToICDHealthType(e.Alarm.AlarmSource),
                };
                msg = alarmReport;

                // When the alarm source gives no asset code, it is looked up from the radar whose
                // ObjectId equals SensorId; "NA" is used when no radar matches.
                if (alarmReport.ANV == null)
                {
                    var foundRadar = Server.Radars.FirstOrDefault(r => r.ObjectId == alarmReport.SensorId);
                    alarmReport.ANV = foundRadar == null ? "NA" : foundRadar.AssetCode;
                }

                // Deal with traffic alarms
                var highwayAlarm = e.Alarm.AlarmSource as IHighwaysAlarmSource;
                if (highwayAlarm != null)
                {
                    alarmReport.Event = new EventData
                    {
                        Location = ConvertVector3ToSweRef(highwayAlarm.Location), 
                        Range = highwayAlarm.Range,
                        Carriageway = highwayAlarm.ReportedCarriagewayId, 
                        Lane = highwayAlarm.LaneId
                    };
                    // Replaces the health type set in the initializer, which is always 0 for a
                    // highway source.
                    alarmReport.Type = ConvertAlarmTypeToICDHighwayType(highwayAlarm);
                    msgType = "Traffic";
                }
                else
                {
                    var healthAlarm = e.Alarm.AlarmSource as IHealthAlarmSource;
                    if (healthAlarm != null)
                    {
                        // Check to make sure this is a radar module type 
                        if (healthAlarm.ModuleInfoType != ModuleInfoType.Radar)
                        {
                            // Health alarms from any module type other than Radar are not
                            // reported at all.
                            return;
                        }
                        alarmReport.SensorId = healthAlarm.SourceId;
                    }
                }

                ReportMessage(string.Format("{0} Alarm ID: {1} sent to queue.", msgType, msg.UniqueId), LogLevel.Info);
                // The final true marks this as an alarm that waits for an accepted report and is
                // retried; clear reports are queued with false.
                _messageQueue.QueueMessage(e.Alarm.UniqueId, msg.ToXMLDocument(), true);
            }
            else
            {
                var healthAlarm = e.Alarm.AlarmSource as IHealthAlarmSource;
                // The same Radar filter as for active alarms, so no clear is sent for an
                // alarm that was never reported.
                if (healthAlarm != null && healthAlarm.ModuleInfoType != ModuleInfoType.Radar)
                {
                    return;
                }
                var cancelAlarm = new ClearedReport {UniqueId = e.Alarm.UniqueId, SystemId = Config.SystemId, Reported = DateTime.UtcNow.ToLocalTime()};
                // A true result means the queue still held the unsent alarm and removed it, so no
                // clear report is needed.
                if (_messageQueue.ClearAlarm(cancelAlarm))
                {
                    ReportMessage("Cleared report not sent for Alarm Id: " + e.Alarm.AlarmId + " because the alarm was never sent.", LogLevel.Info);
                }
                else
                {
                    ReportMessage("Cleared report sent for Alarm Id: " + e.Alarm.AlarmId + ".", LogLevel.Info);
                    _messageQueue.QueueMessage(e.Alarm.UniqueId, cancelAlarm.ToXMLDocument(), false);
                }
            }
        }

        protected override void OnModuleInfoStatusHandler(object send, ModuleInfoStatusEventArgs e)
        {
            if (e.Statuses == null)
            {
                return;
            }
            // Only changed statuses are passed on; SendStatusReport also skips radars whose status
            // is unchanged.
            var moduleInfoStatuses = e.Statuses.Where(s => s.Changed).ToList();
            SendStatusReport(moduleInfoStatuses);
        }

        #region Handlers

        /// <summary>
        ///     Called when new xml data is received from the server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewXmlDataHandler(object sender, ServerReadDataArgs e)
        {
            ReportMessage("New XML message received. Length:" + e.Xml.ToString().Length, LogLevel.Info);

            // Validate the xml packet
            if (e.Xml.Root == null)
            {
                return;
            }

            try
            {
                var msgType = e.Xml.Root.Name.LocalName;
                switch (msgType)
                {
                    // Matched on the root's local name only, so the root namespace is not checked
                    // before deserialising.
                    case "AcknowledgmentReport":
                        AcknowledgmentReport ackReport;
                        using (var ackReader = e.Xml.CreateReader())
                        {
                            var ackSerializer = new XmlSerializer(typeof(AcknowledgmentReport));
                            ackReport = ackSerializer.Deserialize(ackReader) as AcknowledgmentReport;
                        }
                        if (ackReport != null)
                        {
                            ReportMessage("Message ID: " + ackReport.UniqueId + " alarm acknowledgment received.", LogLevel.Info);
                            // Marks the alarm acknowledged in the server under the user name
                            // "NTS".
                            Server.AcknowledgeAlarm(ackReport.UniqueId.ToString(), "NTS");
                        }
                        break;
                    // Any root other than an acknowledgment is treated as an accepted report. A
                    // root that does not match fails in Deserialize and is caught below, so it is
                    // only logged.
                    default:
                        AlarmAcceptedReport acceptedReport;
                        using (var acceptedReader = e.Xml.CreateReader())
                        {
                            var acceptedSerializer = new XmlSerializer(typeof(AlarmAcceptedReport));
                            acceptedReport = acceptedSerializer.Deserialize(acceptedReader) as AlarmAcceptedReport;
                        }
                        if (acceptedReport != null)
                        {
                            // Lets the queue match the accepted report's UniqueId against its
                            // pending alarm and stop retrying it.
                            _messageQueue.CheckResponse(acceptedReport);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ReportMessage("OnNewXmlDataHandler: " + ex.Message, LogLevel.Error);
            }
        }

        /// <summary>
        ///     Attempts to send a full status report to any connected client.
        /// </summary>
        /// <param name="moduleInfoStatuses"></param>
        private void SendStatusReport(List<IModuleInfoStatus> moduleInfoStatuses)
        {
            // Returns when the list has no Radar entry; an empty list also returns here.
            if (moduleInfoStatuses.All(m => m.Type != ModuleInfoType.Radar))
            {
                return;
            }
            var report = new StatusReport {SystemId = Config.SystemId};
            // Ordered by ObjectId, so sensors always appear in the same order in the report.
            foreach (var radar in Server.Radars.OrderBy(r => r.ObjectId))
            {
                var radarStatus = moduleInfoStatuses.FirstOrDefault(m => m.UniqueId == radar.UniqueId);
                // Radars with no matching status, or an unchanged one, are left out of the report.
                if (radarStatus == null || !radarStatus.Changed)
                {
                    continue;
                }
                var status = new Status
                {
                    ANV = radar.AssetCode,
                    InUse = radar.Enabled,
                    SensorId = radar.ObjectId,
                    Type = radarStatus.ConnectionStatus == ConnectionStatus.Online ? StatusTypeList.OperationalState : StatusTypeList.CommunicationState
                };
                if (radar.Enabled)
                {
                    // Only Unhealthy health entries are kept, so every fault maps to
                    // HighPriorityFault. Disabled radars carry no fault list.
                    status.Fault = radarStatus.HealthInfos.Where(h => h.HealthStatus == HealthStatus.Unhealthy).Select(h => new Fault {Type = MapHealthStatusToFaultType(h.HealthStatus)}).ToList();    
                }
                report.Status.Add(status);
            }

            // No point sending if there is no status info
            if (!report.Status.Any())
            {
                return;
            }

            if (_tcpServerInterface == null)
            {
                return;
            }

            report.Reported = DateTime.UtcNow.ToLocalTime();
            ReportMessage("Sending full status report.", LogLevel.Info);
            // Resets the periodic timer even when the report was triggered by an event or a new
            // connection.
            _statusLastSent = DateTime.UtcNow;
            _tcpServerInterface.SendMessage(report.ToXMLDocument());
        }

        private void OnMessageReadyHandler(object sender, MessageReadyEventArgs e)
        {
            // With the TCP server disabled, queued messages are dropped here. What the queue does
            // after that depends on its own retry logic.
            if (e.Data == null || _tcpServerInterface == null)
            {
                return;
            }
            ReportMessage("Attempting to send message ID:" + e.MessageId, LogLevel.Info);
            _tcpServerInterface.SendMessage(e.Data);
        }

        /// <summary>
        ///     Called when any of the TCP servers have info to report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReportMessageHandler(object sender, OnTextMessageEventArgs e)
        {
            ReportMessage(e.Message, e.MessageLogLevel);
        }

        /// <summary>
        ///     Manages outputs of data on a timed basis
        /// </summary>
        /// <param name="state"></param>
        private void OnPumpTimer(object state)
        {
            // Time to send a heartbeat message
            if (Config.HeartbeatInterval > 0 && (_heartbeatCounter >= Config.HeartbeatInterval))
            {
                // Send heartbeat to all clients
                var data = BitConverter.GetBytes(0);
                // The heartbeat is four zero bytes from an Int32 0. It is sent only while the
                // server reports IsPiccadillyConnected; the counter resets either way.
                if (_tcpServerInterface != null && Server.IsPiccadillyConnected)
                {
                    _tcpServerInterface.SendMessage(data);
                }
                _heartbeatCounter = 0;
            }
            else
            {
                _heartbeatCounter++;
            }

            if (Config.StatusReportTransmissionIntervalSecs > 0 && _statusLastSent.AddSeconds(Config.StatusReportTransmissionIntervalSecs) < DateTime.UtcNow)
            {
                // The full status list is passed as it comes from the server; entries whose
                // Changed flag is false are skipped by SendStatusReport.
                SendStatusReport(Server.GetModuleInfoStatuses());
            }
        }

        /// <summary>
        ///     Called when an io error occurs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTcpServerIoErrorHandler(object sender, ClientIOErrorEventArgs e)
        {
            var errMsg = e.ErrMessage;
            if (sender is ClientConnectionHandler)
            {
                var client = sender as ClientConnectionHandler;
                errMsg = "Client Error: " + client.ClientIPAddress + " : " + e.ErrMessage;
            }
            ReportMessage(errMsg, LogLevel.Error);
        }

        /// <summary>
        ///     Called when a client is disconnected, reconnected or connects for the first time.
        ///     Sends the full status report to the client
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClientConnectionChangedHandler(object sender, TcpClientArgs e)
        {
            ReportMessage("Client connection changed: " + e.Client.ClientIPAddress + " : " + e.State, LogLevel.Warn);
            if (e.State != ConnectionState.Connected)
            {
                return;
            }
            // Send a new status report with the updated module infos for all to the newly connected client
            var moduleInfoStatuses = Server.GetModuleInfoStatuses();
            if (moduleInfoStatuses == null)
            {
                return;
            }
            // Every status is flagged Changed, so the new client gets a report covering every
            // radar. This sets the flag on the objects returned by GetModuleInfoStatuses.
            var items = moduleInfoStatuses.Select(s => s).ForEach(s => s.Changed = true);
            SendStatusReport(items.ToList());
        }

        /// <summary>
        ///     Called on a client heartbeat from any text client
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewClientHeartbeatHandler(object sender, EventArgs e)
        {
            var client = sender as ClientConnectionHandler;
            if (client == null)
            {
                return;
            }
            ReportMessage("Client " + client.ClientIPAddress + " sent a heartbeat.", LogLevel.Info);
            // Set the module info. Even though to us this not a module, to others (counters, logs, event relay) it is.
            Server.ModuleInfoRaise(UniqueId);
        }

        #endregion

        #region Private Functions

        /// <summary>
        ///     Starts up the server interface and the outgoing message queue
        /// </summary>
        private void StartTcpServer()
        {
            // With the TCP server disabled, the message queue is never started either.
            if (!Config.TcpServer.Enabled)
            {
                return;
            }

            // Set the module info to active
            Server.ModuleInfoRaise(UniqueId, 0, Name, ModuleInfoType.CanaryPlugin, null);

            // Server set up
            _tcpServerInterface = new TcpServerInterface {Port = Config.TcpServer.Port};
            _tcpServerInterface.OnNewXmlData += OnNewXmlDataHandler;
            _tcpServerInterface.OnIOError += OnTcpServerIoErrorHandler;
            _tcpServerInterface.OnClientConnectionChanged += OnClientConnectionChangedHandler;
            _tcpServerInterface.OnNewClientHeartbeat += OnNewClientHeartbeatHandler;
            _tcpServerInterface.OnReportMessage += OnReportMessageHandler;

            // Start the tcp server
            _tcpServerInterface.Start();
            ReportMessage("TCP Server Started. Listening on: " + Config.TcpServer.Port, LogLevel.Info);
            _messageQueue.Start();
            ReportMessage("ICD002 Message queue started.", LogLevel.Info);
        }

        /// <summary>
        ///     Shuts down the app interface server
        /// </summary>
        private void StopTcpServer()
        {
            // Null when the TCP server was disabled, or when Start exited early.
            if (_tcpServerInterface == null)
            {
                return;
            }
            // Stops handling incoming XML before Stop, so no data arrives into a half-stopped
            // plugin.
            _tcpServerInterface.OnNewXmlData -= OnNewXmlDataHandler;
            _tcpServerInterface.Stop();
            _tcpServerInterface.OnIOError -= OnTcpServerIoErrorHandler;
            _tcpServerInterface.OnClientConnectionChanged -= OnClientConnectionChangedHandler;
            ReportMessage("TCP Server Stopped.", LogLevel.Info);
        }

        private static FaultTypeList MapHealthStatusToFaultType(HealthStatus healthStatus)
        {
            switch (healthStatus)
            {
                case HealthStatus.Unhealthy:
                    return FaultTypeList.HighPriorityFault;
                case HealthStatus.Warning:
                    return FaultTypeList.LowPriorityFault;
                default:
                    return FaultTypeList.LowPriorityFault;
            }
        }

        /// <summary>
        ///     Takes an alarm priority and converts it to an ICD002 Alarm Severity. If nothing is found
        ///     it just returns normal.
        /// </summary>
        /// <param name="priority"></param>
        /// <returns></returns>
        private static AlarmSeverityList ConvertAlarmPrioritytoAlarmSeverity(AlarmPriority priority)
        {
            // Low and Lowest map to Low, High and Highest to High, and every other priority (Medium)
            // to Normal.
            switch (priority)
            {
                case AlarmPriority.Low:
                case AlarmPriority.Lowest:
                    return AlarmSeverityList.Low;
                case AlarmPriority.High:
                case AlarmPriority.Highest:
                    return AlarmSeverityList.High;
                default:
                    return AlarmSeverityList.Normal;
            }
        }

        /// <summary>
        ///     Takes the health alarm type and converts it to the ICD002 Health alarm type based on the enum Id
        /// </summary>
        /// <param name="alarmSource"></param>
        /// <returns></returns>
        private static int ConvertAlarmTypeToICDHealthType(IAlarmSource alarmSource)
        {
            // Highway sources and non-health sources get 0; highway alarms then get their type
            // from ConvertAlarmTypeToICDHighwayType.
            if((alarmSource == null || alarmSource is IHighwaysAlarmSource) || alarmSource.AlarmSourceType != AlarmSourceType.Health)
            {
                return 0;
            }
            // If it's a health alarm then we need to convert it to the correct number
            var healthAlarm = (HealthType)alarmSource.Id;
            switch (healthAlarm)
            {
                case HealthType.Connection:
                    return 7;
                case HealthType.Disk:
                    return 8;
                case HealthType.CPU:
                    return 9;
                case HealthType.Memory:
                    return 10;
                default:
                    return 0;
            }
        }

        private static int ConvertAlarmTypeToICDHighwayType(IAlarmSource alarmSource)
        {
            if (alarmSource == null || alarmSource.AlarmSourceType != AlarmSourceType.Highway)
            {
                return 0;
            }
            // A Stop classification returns 4 whatever the rule subtype is.
            if (alarmSource.ClassificationType == ClassificationTypes.Stop)
            {
                return 4;
            }

            switch (alarmSource.RuleSubType)
            {
                case RuleSubType.Speeding:
                    return 1;
                case RuleSubType.Reversing:
                    return 2;
                case RuleSubType.AccelerationOrDeceleration:
                    return 3;
                case RuleSubType.InsufficientDistance:
                    return 5; 
                case RuleSubType.Queue:
                    return 6;
                default:
                    return 0;
            }
        }

        /// <summary>
        ///     Converts the witness absolute coordinate [longitude, latitude, 0] to a SWEREF99 spatial reference for the
        ///     transmission of the event position.
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        private static string ConvertVector3ToSweRef(Witness.Framework.Interfaces.Common.Vector3 location)
        {
            // In transport mode X and Y are sent as they stand; otherwise they are converted
            // through latitude and longitude to the SWEREF grid. InvariantCulture keeps a '.' as
            // the decimal separator.
            if (location.TransportMode)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", location.X, location.Y);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", location.CalculateLatLong(FrameworkGlobals.Origin).SwerefGridPosition().X, location.CalculateLatLong(FrameworkGlobals.Origin).SwerefGridPosition().Y);
        }
        
        #endregion
    }
}
