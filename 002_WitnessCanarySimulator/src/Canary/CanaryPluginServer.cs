/*
 * Simulates the Canary plugin server. It sits between a callbacks object, which stands in for the
 * Witness server, and the plugin listeners, and re-raises the callback events as its own events.
 * Start loads radars and trackers from the configuration manager, builds a health status entry for
 * each radar plus one for the module, reports the connection, and then subscribes to the
 * callbacks; Stop undoes these steps. Alarm and radar updates rewrite the stored health entries
 * and broadcast the whole status list, while tracker updates replace radar and tracker entries.
 * Most commands from plugins are only logged, and the plugin and Witness configurations are XML
 * files in the assembly's directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Events;
using Witness.Canary.Common.Interfaces;
using Witness.Canary.Simulator.Interfaces;
using Witness.Config;
using Witness.Config.Modules;
using Witness.Framework.Common.Events;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Health;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.WCF;
using Witness.Framework.WCF.EventArgs;
using Witness.Framework.WCF.Interfaces;
using EventArgs = System.EventArgs;


namespace Witness.Canary.Simulator.Canary
{
    public class CanaryPluginServer : ISimulatorPluginServer
    {
        /// <summary>
        /// Directory of the executing assembly. Every configuration file name is resolved against
        /// it.
        /// </summary>
        private readonly string _configFilePath;
        /// <summary>
        /// Filled by Start and emptied by Stop. Alarm and radar handlers change these entries in
        /// place, and some events pass out this list itself rather than copies.
        /// </summary>
        private readonly List<IModuleInfoStatus> _moduleInfoStatus;
        /// <summary>
        /// The list given to the constructor, kept by reference: acknowledgements change its
        /// alarms, and ActiveAlarms hands out the same list.
        /// </summary>
        private readonly List<IAlarmInstance> _activeAlarms;
        private readonly ICanaryWitnessCallbacks _callbacks;
        private readonly IConfigurationManager _configManager;
        private TrackHandler _trackHandler;
        private IModuleChildInfoHelper _moduleChildInfoHelper;
        /// <summary>
        /// The constructor sets an empty list, and Start replaces it with the configuration
        /// manager's radars. Tracker updates change it under _lockRadars.
        /// </summary>
        private List<ISimulatorRadar> _simulatedRadars;
        private List<ICamera> _cameras;
        private readonly object _lockRadars = new object();
        private readonly object _lockTrackers = new object();
        private const string WitnessConfigName = "WitnessConfig";
        /// <summary>
        /// Static, so every instance in one process reports the same id to the module info helper.
        /// A new process gets a new id.
        /// </summary>
        private static readonly Guid UniqueId = Guid.NewGuid();

        public CanaryPluginServer(ICanaryWitnessCallbacks callbacks, IConfigurationManager configManager, List<IAlarmInstance> alarms)
        {
            _configFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _moduleInfoStatus = new List<IModuleInfoStatus>();
            Trackers = new List<ITracker>();
            _activeAlarms = alarms;
            _callbacks = callbacks;
            _configManager = configManager;
            // This subscription is made in the constructor, not in Start, so it stays in place
            // after Stop. Before Start the status list is empty, so a radar update only broadcasts
            // that empty list.
            _configManager.OnRadarUpdated += RadarUpdatedHandler;
            _simulatedRadars = new List<ISimulatorRadar>();
            _cameras = new List<ICamera>();
        }

        public void Start()
        {
            // The constructor's empty lists serve only until Start replaces them here.
            _simulatedRadars = _configManager.Radars;
            Trackers = _configManager.Trackers;
            PiccadillyGlobalConfig = new PiccadillyGlobalConfig();
            _trackHandler = new TrackHandler { SweepTime = 1000, ExpireTime = 2000 };
            _trackHandler.Start();
            // The helper exists only from Start on. Until then the ModuleInfoRaise and
            // ModuleInfoRemove methods do nothing.
            _moduleChildInfoHelper = new ModuleInfoHelper(UniqueId, 1, "Canary Simulator", ModuleInfoType.Module);
            // One status per radar, starting with every health entry Healthy and seeded from that
            // radar's current data.
            _moduleInfoStatus.AddRange(Radars.Cast<ISimulatorRadar>().Select(radar =>
            {
                // Each entry is keyed by the radar's UniqueId. Alarm and radar-update handlers
                // later find it by that key and match its health entries by HealthType.
                var i = new ModuleInfoStatus(new ModuleChildInfo(radar.UniqueId, 0, radar.AssetCode, ModuleInfoType.Radar, healthInfos: new List<IHealthInfo>{ new HealthInfo(HealthType.PacketRate, HealthStatus.Healthy, radar.RadarData.PacketRate), new HealthInfo(HealthType.Rotation, HealthStatus.Healthy, radar.RadarData.Rotation), new HealthInfo(HealthType.Temperature, HealthStatus.Healthy, radar.RadarData.Temperature,5)}));
                i.LastUpdated = DateTime.Now;
                return i;
            }));
            // The module's own entry gets a new Guid on every Start and has no health entries, so
            // alarm handling never matches it.
            _moduleInfoStatus.Add(new ModuleInfoStatus(new ModuleChildInfo(Guid.NewGuid(), 1, "Canary", ModuleInfoType.Module, healthInfos: new List<IHealthInfo>()) { Raised = DateTime.Now }));

            //Need to indicate connected
            if (OnConnectionStateChange != null)
            {
                // Listeners hear Connected before the callback subscriptions below. Because the
                // status list is already built, the first alarm or update that arrives finds its
                // entries.
                OnConnectionStateChange(this, new OnConnectionStateChangeEventArgs(ConnectionState.Connected));
            }
            //Subscribe to events
            _callbacks.OnNewTracks += OnNewTrackHandler;
            _callbacks.OnTrackerCommandReply += OnTrackerCommandReplyHandler;
            _callbacks.OnAlarmUpdated += OnAlarmUpdatedHandler;
            _callbacks.OnCameraFacingUpdate += OnCameraFacingUpdateHandler;
            _callbacks.OnTrackerUpdated += OnTrackerUpdatedHandler;
            _callbacks.OnLaneStatsUpdated += OnLaneStatsUpdatedHandler;
            _callbacks.OnModuleInfoStatusUpdated += OnModuleInfoStatusUpdate;
        }

        public void Stop()
        {
            // These are the same seven subscriptions that Start made. RadarUpdatedHandler is not
            // among them because it was subscribed in the constructor.
            _callbacks.OnNewTracks -= OnNewTrackHandler;
            _callbacks.OnTrackerCommandReply -= OnTrackerCommandReplyHandler;
            _callbacks.OnAlarmUpdated -= OnAlarmUpdatedHandler;
            _callbacks.OnCameraFacingUpdate -= OnCameraFacingUpdateHandler;
            _callbacks.OnTrackerUpdated -= OnTrackerUpdatedHandler;
            _callbacks.OnLaneStatsUpdated -= OnLaneStatsUpdatedHandler;
            _callbacks.OnModuleInfoStatusUpdated -= OnModuleInfoStatusUpdate;

            //Need to disconnect
            if (OnConnectionStateChange != null)
            {
                OnConnectionStateChange(this, new OnConnectionStateChangeEventArgs(ConnectionState.Disconnected));
            }

            // Start adds to this list with AddRange, so without this Clear a restart would leave
            // two entries per radar, and the SingleOrDefault lookups in the handlers would then
            // throw.
            _moduleInfoStatus.Clear();
            // Stop may be called before Start has created the handler.
            if (_trackHandler != null)
            {
                _trackHandler.Stop();
            }
        }

        #region Properties

        public ICanaryModule ModuleConfig { get; set; }
        public List<ITracker> Trackers { get; private set; }
        public List<IRadar> Radars
        {
            get
            {
                // Returns a copy, so callers cannot add or remove radars in the stored list.
                return new List<IRadar>(_simulatedRadars);
            }
        }
        public List<ICamera> Cameras
        {
            get
            {
                return new List<ICamera>(_cameras);
            }
        }

        public List<IRadarModel> RadarModels
        {
            get
            {
                return new List<IRadarModel>();
            }
        }
        public List<IAlarmInstance> ActiveAlarms
        {
            get
            {
                // Not a copy: callers share the live list that the handlers read.
                return _activeAlarms;
            }
        }
        public ICanaryTrackHandler TrackBuffer
        {
            get
            {
                return _trackHandler;
            }
        }
        public bool IsPiccadillyConnected
        {
            get
            {
                return true;
            }
        }
        public IPiccadillyGlobalConfig PiccadillyGlobalConfig { get; set; }

        #endregion Properties

        #region Events

        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;
        public event EventHandler<OnAlarmChangeEventArgs> OnAlarmChange;
        public event EventHandler<ModuleInfoStatusEventArgs> OnModuleInfoStatusUpdated;
        public event EventHandler<OnTrackerUpdatedEventArgs> OnTrackerUpdated;
        public event EventHandler<OnNewTrackEventArgs> OnNewTrack;
        public event EventHandler<OnNewCameraStatusEventArgs> OnNewCameraStatus;
        public event EventHandler<OnNewCommandReplyEventArgs> OnNewCommandReply;
        public event EventHandler<OnLaneBlockStatsUpdatedEventArgs> OnLaneStatsUpdated;
        public event EventHandler<OnLaneBlockCountClassifyUpdatedEventArgs> OnLaneCountClassifyUpdated;
        public event EventHandler<CanaryICDMessageEventArgs> OnNewICDMessage;
        public event EventHandler<OnVMSPlaybackRequestEventArgs> OnVMSPlaybackRequest;
        public event EventHandler<OnConnectionStateChangeEventArgs> OnConnectionStateChange;

        #endregion Events

        #region Public Methods

        public string GetPluginConfig(string appName)
        {
            // A null path means appName would resolve outside the configuration directory.
            string filePath = ResolvePluginConfigPath(appName);
            if (filePath == null || !File.Exists(filePath))
            {
                return string.Empty;
            }
            try
            {
                // Loading and then calling ToString gives XDocument's formatted text without any
                // XML declaration. A missing file, a bad name or a parse error all produce an
                // empty string; load errors are reported, not thrown.
                XDocument doc = XDocument.Load(filePath);
                return doc.ToString();
            }
            catch (Exception ex)
            {
                ReportMessage("Error loading plugin config: " + ex.Message,LogLevel.Error);
                return string.Empty;
            }
        }

        public void UpdatePluginConfig(string appName, string config)
        {
            try
            {
                // Resolving the path inside the try means any error here is also reported rather
                // than thrown.
                string filePath = ResolvePluginConfigPath(appName);
                if (filePath == null)
                {
                    ReportMessage("Error saving plugin config: invalid application name " + appName, LogLevel.Error);
                    return;
                }
                // The text is parsed before saving, so a config that is not well-formed XML leaves
                // the existing file untouched and is only reported.
                XDocument doc = XDocument.Parse(config);
                doc.Save(filePath);
            }
            catch (Exception ex)
            {
                ReportMessage("Error saving plugin config: " + ex.Message, LogLevel.Error);
            }
        }

        /// <summary>
        /// Marks the active alarm whose UniqueId is <paramref name="id"/> acknowledged and raises
        /// OnAlarmChange with it, as for any other alarm change. An id that is not a Guid, or that
        /// no active alarm has, is only logged.
        /// </summary>
        public void AcknowledgeAlarm(string id, string source)
        {
            Guid uniqueId;
            if (!Guid.TryParse(id, out uniqueId))
            {
                ReportMessage($"Alarm acknowledgement from {source} ignored: {id} is not an alarm id.", LogLevel.Warn);
                return;
            }

            // ToArray copies the shared list without enumerating it, so a change made meanwhile
            // on another thread cannot break the search.
            var alarm = _activeAlarms.ToArray().FirstOrDefault(a => a.UniqueId == uniqueId);
            if (alarm == null)
            {
                ReportMessage($"Alarm acknowledgement from {source} ignored: no active alarm has the id {id}.", LogLevel.Warn);
                return;
            }

            alarm.IsAcknowledged = true;
            ReportMessage($"Alarm Id: {alarm.AlarmId} has been acknowledged by {source}.");

            if (OnAlarmChange != null)
            {
                OnAlarmChange(this, new OnAlarmChangeEventArgs(alarm));
            }
        }

        public List<IModuleInfoStatus> GetModuleInfoStatuses()
        {
            // Callers get clones rather than the stored entries. OfType turns Clone's results into
            // IModuleInfoStatus and leaves out any that are not of that type.
            return _moduleInfoStatus.Select(s => s.Clone()).OfType<IModuleInfoStatus>().ToList();
        }

        /// <summary>
        /// These overloads pass straight to the module info helper and do nothing before Start has
        /// created it.
        /// </summary>
        public void ModuleInfoRaise(Guid uniqueId)
        {
            if (_moduleChildInfoHelper != null)
            {
                _moduleChildInfoHelper.UpdateInfo(uniqueId);
            }
        }

        public void ModuleInfoRaise(Guid uniqueId, IEnumerable<IHealthInfo> healthInfos)
        {
            if (_moduleChildInfoHelper != null)
            {
                _moduleChildInfoHelper.UpdateInfo(uniqueId, healthInfos);
            }
        }

        public void ModuleInfoRemove(Guid uniqueId)
        {
            if (_moduleChildInfoHelper != null)
            {
                _moduleChildInfoHelper.RemoveInfo(uniqueId);
            }
        }

        public void ModuleInfoRaise(Guid uniqueId, int sourceId, string name, ModuleInfoType moduleInfoType, IEnumerable<IHealthInfo> healthInfos)
        {
            if (_moduleChildInfoHelper != null)
            {
                _moduleChildInfoHelper.UpdateInfo(uniqueId, sourceId, name, moduleInfoType, healthInfos);
            }
        }
        #endregion

        public void UpdateTracker(ITracker tracker)
        {
            // Tracker and its Radar are dereferenced here, so both must be non-null. The offset
            // uses the invariant culture, so the log text does not depend on the machine's locale.
            ReportMessage($"A Tracker Command message has been received. {Environment.NewLine}Tracker Id: {tracker.Id} {Environment.NewLine}Show Tracks: {tracker.ShowTracks} {Environment.NewLine}Radar Id: {tracker.Radar.ObjectId} {Environment.NewLine}Radar Name: {tracker.Radar.AssetCode} {Environment.NewLine}Radar Offset: {tracker.RadarOffset.ToString(System.Globalization.CultureInfo.InvariantCulture)} {Environment.NewLine}");
        }

        public void UpdateTrack(ITrackUpdate trackUpdate)
        {
            // Only logs the update; no track in the buffer is changed.
            ReportMessage($"A Track-Update messagage has been received. {Environment.NewLine}Tag: {trackUpdate.Tag} {Environment.NewLine}Flags: {trackUpdate.Flags} {Environment.NewLine}Severity: {trackUpdate.Severity} {Environment.NewLine}Update Mode: {trackUpdate.UpdateMode} {Environment.NewLine}");
        }

        public void UpdateCameraMode(int cameraId, CameraModes cameraMode)
        {
            // Only logs the request; the simulator has no camera to move.
            ReportMessage($"A Camera report message has been received. {Environment.NewLine}Camera Id: {cameraId} {Environment.NewLine}Camera Mode: {cameraMode} {Environment.NewLine}");
        }

        /// <summary>
        /// Only logs the command; the simulator has no tracker zones.
        /// </summary>
        public void UpdateTrackerZone(ICommand command)
        {
            ReportMessage($"A Tracker Zone update message has been received. {Environment.NewLine}{DescribeCommand(command)}");
        }

        /// <summary>
        /// Only logs the command; the simulator has no tracker zones.
        /// </summary>
        public void DeleteTrackerZones(ICommand command)
        {
            ReportMessage($"A Tracker Zones delete message has been received. {Environment.NewLine}{DescribeCommand(command)}");
        }

        /// <summary>
        /// Only logs the changed inputs; the simulator has no relays to drive.
        /// </summary>
        public void RelayInputChanged(List<IDiChangeState> changes)
        {
            // Builds one line per changed input, for example "Input 3: On". An empty list logs
            // only the heading.
            var states = string.Concat(changes.Select(c => $"Input {c.GlobalIndex}: {(c.CurrentState ? "On" : "Off")} {Environment.NewLine}"));
            ReportMessage($"A Relay Input Changed message has been received. {Environment.NewLine}{states}");
        }

        /// <summary>
        /// The simulator has no Witness server behind it: like the plugin configurations, the
        /// Witness configuration is read from a file beside the executable, "WitnessConfig.xml".
        /// Null when there is no such file or it cannot be read.
        /// </summary>
        public XDocument GetWitnessConfig()
        {
            var config = GetPluginConfig(WitnessConfigName);
            // GetPluginConfig returns an empty string on every failure, and that empty string
            // becomes null here.
            return string.IsNullOrEmpty(config) ? null : XDocument.Parse(config);
        }

        /// <summary>
        /// Passes the message on to the plugins through OnNewICDMessage.
        /// </summary>
        public void SendIcdMessage(ICanaryICDMessage msg)
        {
            if (msg != null && OnNewICDMessage != null)
            {
                OnNewICDMessage(this, new CanaryICDMessageEventArgs(msg));
            }
        }

        /// <summary>
        /// Only logs the request; the simulator has no rules to switch.
        /// </summary>
        public void ToggleRuleStatus(int ruleId, bool status, string source)
        {
            ReportMessage($"A Toggle Rule Status message has been received. {Environment.NewLine}Rule Id: {ruleId} {Environment.NewLine}Status: {status} {Environment.NewLine}Source: {source} {Environment.NewLine}");
        }

        /// <summary>
        /// Only logs the request; the simulator has no rules to switch.
        /// </summary>
        public void ToggleRuleStatus(RuleSubType subType, bool status, string source)
        {
            ReportMessage($"A Toggle Rule Status message has been received. {Environment.NewLine}Rule Sub Type: {subType} {Environment.NewLine}Status: {status} {Environment.NewLine}Source: {source} {Environment.NewLine}");
        }

        /// <summary>
        /// Hands the track to the callbacks, which stand in for the Witness server: once started,
        /// the server buffers it and passes it to the plugins as a new track, as it does for the
        /// tracks of the track dialog.
        /// </summary>
        public void SendTrack(ITrack track)
        {
            if (track != null)
            {
                // A null track is ignored silently.
                _callbacks.NewTrack(track);
            }
        }

        #region Private Methods
        private void OnNewTrackHandler(object sender, NewTrackEventArgs e)
        {
            // The track is buffered before listeners hear of it. Before Start there is no buffer,
            // and the track is only forwarded.
            if (_trackHandler != null)
            {
                _trackHandler.Add(e.Track);
            }
            if (OnNewTrack != null)
            {
                OnNewTrack(this, new OnNewTrackEventArgs(e.Track));
            }
        }

        private void OnTrackerCommandReplyHandler(object sender, CommandReplyEventArgs e)
        {
            if (OnNewCommandReply != null)
            {
                // Passes the reply on unchanged, in the plugin event's own type.
                OnNewCommandReply(this, new OnNewCommandReplyEventArgs(e.CommandInstr, e.Result, e.Message));
            }
        }

        private void OnAlarmUpdatedHandler(object sender, AlarmUpdatedEventArgs e)
        {
            //Convert to module status type to support ICD for module status updates
            if(e.Alarm == null) return;
            // Only health alarms raised for a radar touch the status list. The radar is found by
            // the alarm's TriggerGuid, and its health entry by the source Id compared with the
            // HealthType number. For example, an alarm whose Id equals (int)HealthType.Temperature
            // marks that radar's Temperature entry. Duplicate matches make SingleOrDefault throw.
            var alarmSource = e.Alarm.AlarmSource as IHealthAlarmSource;
            if (alarmSource != null && alarmSource.ModuleInfoType == ModuleInfoType.Radar)
            {
                var moduleInfo = _moduleInfoStatus.SingleOrDefault(mi => mi.UniqueId == alarmSource.TriggerGuid);
                if (moduleInfo != null)
                {
                    var healthInfo = moduleInfo.HealthInfos.SingleOrDefault(h => (int)h.HealthType == alarmSource.Id);
                    if (healthInfo != null)
                    {
                        // An active alarm marks the health entry Unhealthy, and clearing the alarm
                        // sets it back to Healthy.
                        healthInfo.HealthStatus = e.Alarm.IsActive ? HealthStatus.Unhealthy : HealthStatus.Healthy;
                        moduleInfo.Changed = true;
                    }
                    // The status list is broadcast whenever the radar's entry exists, even if no
                    // health entry matched and nothing changed.
                    if (OnModuleInfoStatusUpdated != null)
                    {
                        OnModuleInfoStatusUpdated(this, new ModuleInfoStatusEventArgs(_moduleInfoStatus));
                    }
                }
            }

            // Every alarm is forwarded here, whether or not it was a health alarm.
            if (OnAlarmChange != null && e.Alarm != null)
            {
                OnAlarmChange(this, new OnAlarmChangeEventArgs(e.Alarm));
            }
        }

        private void OnCameraFacingUpdateHandler(object sender, CameraFacingUpdateArgs e)
        {
            if (OnNewCameraStatus != null)
            {
                // Copies each field of the callback's arguments into the plugin's own event type.
                OnNewCameraStatus(this, new OnNewCameraStatusEventArgs
                                            {
                                                CameraId = e.CameraId,
                                                CameraUserId = e.CameraUserId,
                                                CameraSystemId = e.CameraSystemId,
                                                IsActive = e.IsActive,
                                                MoveType = e.MoveType,
                                                RelayId = e.RelayId,
                                                FollowObject = e.FollowObject,
                                                TrackId = e.TrackId,
                                                UniqueTrackId = e.UniqueTrackId
                                            });
            }
        }
        private void OnTrackerUpdatedHandler(object sender, TrackerUpdatedEventArgs e)
        {
            // Updates without a tracker or a radar are dropped before either list is touched.
            if (e == null || e.Tracker == null || e.Tracker.Radar == null) return;

            lock (_lockRadars)
            {
                // Radars are matched by ObjectId. Removing the old entry and then adding the new
                // one moves the radar to the end of the list. The cast below throws if the new
                // radar is not an ISimulatorRadar.
                var radar = _simulatedRadars.SingleOrDefault(r => r.ObjectId == e.Tracker.Radar.ObjectId);
                if (radar != null)
                {
                    _simulatedRadars.Remove(radar);
                }
                // Update and Add both replace the existing entry. Only Delete leaves it removed.
                if (e.Action != ServiceUpdateAction.Delete)
                {
                    _simulatedRadars.Add((ISimulatorRadar)e.Tracker.Radar);
                }
            }

            lock (_lockTrackers)
            {
                // Trackers are matched by Id. More than one tracker with the same Id would make
                // SingleOrDefault throw.
                var tracker = Trackers.SingleOrDefault(r => r.Id == e.Tracker.Id);
                if (tracker != null)
                {
                    Trackers.Remove(tracker);
                }
                if (e.Action != ServiceUpdateAction.Delete)
                {
                    Trackers.Add(e.Tracker);
                }
            }

            // Listeners hear only about newly added trackers, not updates or deletes.
            if (e.Action == ServiceUpdateAction.Add && OnTrackerUpdated != null)
            {
                OnTrackerUpdated(this, new OnTrackerUpdatedEventArgs(e.Tracker));
            }
        }

        private void OnLaneStatsUpdatedHandler(object sender, OnLaneBlockStatsUpdatedEventArgs e)
        {
            if (OnLaneStatsUpdated != null)
            {
                // Passes on the same lane statistics in a new instance of the plugin's argument
                // type.
                OnLaneStatsUpdated(this, new OnLaneBlockStatsUpdatedEventArgs(e.LaneBlockStats));
            }
        }
        private void OnModuleInfoStatusUpdate(object sender, ModuleInfoStatusEventArgs e)
        {
            if (OnModuleInfoStatusUpdated != null)
            {
                // Passes the callback's argument object itself, not a copy.
                OnModuleInfoStatusUpdated(this, e);
            }
        }

        #endregion

        #region Private Methods

        private void RadarUpdatedHandler(object sender, SimulatorRadarUpdatedEventArgs e)
        {
            // Matches the radar's UniqueId against the entries Start created. Before Start, or for
            // a radar added later, nothing matches and only the broadcast below runs.
            var moduleInfo = _moduleInfoStatus.SingleOrDefault(mi => mi.UniqueId == e.Radar.UniqueId);
            if (moduleInfo != null)
            {
                // A disabled radar keeps its previous health entries, but its timestamp and
                // connection status below are still refreshed. An enabled radar gets a new health
                // list; only the packet-rate entry follows the connection state.
                if (e.Radar.Enabled)
                {
                    moduleInfo.HealthInfos = new List<IHealthInfo>{
                        new HealthInfo(HealthType.PacketRate, e.Radar.IsConnected ? HealthStatus.Healthy : HealthStatus.Unhealthy, e.Radar.RadarData.PacketRate),
                        new HealthInfo(HealthType.Temperature, HealthStatus.Healthy, e.Radar.RadarData.Temperature),
                        new HealthInfo(HealthType.Rotation, HealthStatus.Healthy, e.Radar.RadarData.Rotation,5)};
                }
                moduleInfo.LastUpdated = DateTime.Now;
                moduleInfo.ConnectionStatus = e.Radar.IsConnected ? ConnectionStatus.Online : ConnectionStatus.Offline;
                moduleInfo.Changed = true;
            }

            if (OnModuleInfoStatusUpdated != null)
            {
                // Broadcasts the stored list itself, not clones, whether or not an entry was
                // found.
                OnModuleInfoStatusUpdated(this, new ModuleInfoStatusEventArgs(_moduleInfoStatus));
            }
        }

        #endregion

        private string ResolvePluginConfigPath(string appName)
        {
            // An empty assembly directory falls back to the current working directory. Taking the
            // full path of both the directory and the combined path resolves any ".." in appName
            // before the comparison.
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(_configFilePath) ? "." : _configFilePath);
            string filePath = Path.GetFullPath(Path.Combine(baseDir, appName + ".xml"));
            // Adding a trailing separator makes the prefix test match whole directory names. For a
            // base of /sim, "Radar" gives /sim/Radar.xml, which is returned. "../x" gives /x.xml,
            // and "../sim2/y" gives /sim2/y.xml; neither starts with /sim/, so both return null.
            string prefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
            return filePath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? filePath : null;
        }

        private static string DescribeCommand(ICommand command)
        {
            // The command's id and its four data values, formatted for the tracker-zone log
            // messages.
            return $"Command Id: {command.CommandId} {Environment.NewLine}Data: {command.Data1}, {command.Data2}, {command.Data3}, {command.Data4} {Environment.NewLine}";
        }

        /// <summary>
        /// Messages go out only through OnReportMessage, so with no listener they are dropped. The
        /// level defaults to Info.
        /// </summary>
        private void ReportMessage(string msg, LogLevel level = LogLevel.Info)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(this, new OnTextMessageEventArgs(msg, level, false));
            }
        }
    }
}
