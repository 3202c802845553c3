using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;
using Witness.Canary.Simulator.Canary;
using Witness.Canary.Simulator.Configuration;
using Witness.Canary.Simulator.Data;
using Witness.Canary.Simulator.ViewModels;
using Witness.Canary.Simulator.Views;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Common.Enterprise;
using Witness.Framework.Common.Events;

namespace Witness.Canary.Simulator.UI
{
    public partial class FrmMain : Form
    {
        #region Fields

        private readonly object _lockAlarms = new object();
        private readonly object _lockFile = new object();

        private readonly Interfaces.ISimulatorPluginServer _moduleServer;
        private readonly List<IAlarmInstance> _activeAlarms;
        private readonly System.Threading.Timer _timer;
        private readonly ICanaryWitnessCallbacks _callbacks;
        private readonly Interfaces.IConfigurationManager _configManager;
        private ICanaryPlugin _currentPlugin;
        private readonly List<ICanaryPlugin> _plugins;
        private readonly EnterpriseContainer _enterpriseContainer;

        #endregion Fields

        #region Constructor(s)

        public FrmMain()
        {
            InitializeComponent();

            _callbacks = new CanaryWitnessCallbacks();
            _configManager = new ConfigurationManager();

            _configManager.OnRadarUpdated += RadarUpdatedHandler;

            // Instantiate before _moduleServer
            _activeAlarms = new List<IAlarmInstance>();

            // The server receives this same list instance and shares it with the form. Every read
            // or write of _activeAlarms here goes through _lockAlarms, so code that touches it
            // from the server side needs the same discipline.
            _moduleServer = new CanaryPluginServer(_callbacks, _configManager, _activeAlarms);

            _moduleServer.OnReportMessage += ReportMessageHandler;
            _moduleServer.OnConnectionStateChange += ConnectionStateChangeHandler;
            _moduleServer.OnAlarmChange += AlarmChangeHandler;

            _enterpriseContainer = new EnterpriseContainer();

            // Wire up event handlers

            // Command buttons
            tscmdStart.Click += CmdStartClickHandler;
            tscmdStop.Click += CmdStopClickHandler;
            tscmdLogData.Click += CmdLogDataClickHandler;

            // Messages
            tsmTrackReport.Click += CmdTrackReportClickHandler;
            tsmDefaultAlarmReport.Click += CmdAlarmReportClickHandler;
            tsmHighwayAlarmReport.Click += HighwayReportClickHandler;
            tsmHealthAlarmReport.Click += HealthAlarmReportClickHandler;

            tslVersion.Text = @"Version: " + Assembly.GetExecutingAssembly().GetName().Version;

            lsvAlarms.SelectedIndexChanged += SelectedAlarmChangedHandler;
            lsvSensors.MouseDoubleClick += SensorsDoubleClickHandler;
            tscmdClearAlarm.Click += CmdClearAlarmClickHandler;
            tscmdDismissAlarm.Click += CmdDismissAlarmClickHandler;
            tdbPlugins.DropDownItemClicked += PluginOptionSelectedHandler;

            // Instantiate the timer
            _timer = new System.Threading.Timer(TimerTick);

            // Messages
            tsmCameraReport.Click += CmdCameraReportClickHandler;

            _plugins = new List<ICanaryPlugin>();

            // Form closing
            Closing += ClosingHandler;

            LoadPlugins();
        }

        #endregion Constructor(s)

        #region Event Handlers

        /// <summary>
        /// The connection state change handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ConnectionStateChangeHandler(object sender, OnConnectionStateChangeEventArgs e)
        {
            if (InvokeRequired)
            {
                // Connection events can arrive off the UI thread, so the toggle is marshalled onto
                // it.
                BeginInvoke(new Action<ConnectionState>(ToggleControlsState), e.State);
                return;
            }

            ToggleControlsState(e.State);
        }

        #endregion Event Handlers

        #region Methods

        private void ReportMessageHandler(object sender, OnTextMessageEventArgs e)
        {
            // The plugins, the plugin server and the enterprise container all report plain
            // OnTextMessageEventArgs, which carry their own level.
            LogMessage(e.MessageLogLevel, e.Message);
        }

        /// <summary>
        /// Handles the command button start click event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void CmdStartClickHandler(object sender, EventArgs e)
        {
            tdbPlugins.Enabled = false;
            Start();
        }

        /// <summary>
        /// Start the application
        /// </summary>
        private void Start()
        {
            // Load the config
            _configManager.Load();

            // Start the plugin
            _currentPlugin.Start();

            _moduleServer.Start();

            UpdateRadarList();

            // The first tick comes after 1000 ms, then one every 1000 ms. TimerTick runs on a
            // thread-pool thread, not the UI thread, so everything it touches must either lock or
            // marshal.
            _timer.Change(1000, 1000);
        }

        /// <summary>
        /// Handles the comman button stop click event
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void CmdStopClickHandler(object sender, EventArgs e)
        {
            Stop();
            tdbPlugins.Enabled = true;
        }

        /// <summary>
        /// Handles the command button log message data click event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void CmdLogDataClickHandler(object sender, EventArgs e)
        {
            SaveLogData(string.Copy(txtLog.Text));
        }

        /// <summary>
        /// Saves the log to file.
        /// </summary>
        /// <param name="logData">
        /// The log data.
        /// </param>
        private void SaveLogData(string logData)
        {
            // An empty log writes no file.
            if (string.IsNullOrEmpty(logData))
            {
                return;
            }

            lock (_lockFile)
            {
                try
                {
                    ReportMessage(@"Saving log data ...");

                    // Log the message
                    var filename = "CanarySimulator-log-" + DateTime.Now.ToString("yyMMddss.FFF") + ".txt";
                    using (var sw = File.CreateText(filename))
                    {
                        sw.Write(logData);
                    }

                    ReportMessage(@"Message log data saved to file: " + filename);
                }
                catch (Exception ex)
                {
                    ReportMessage(@"Failed to save message log: " + ex.Message, LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// Stop the application.
        /// </summary>
        private void Stop()
        {
            // Stop the timer
            _timer.Change(Timeout.Infinite, Timeout.Infinite);

            // Stop communication
            _moduleServer.Stop();

            // Stop also runs on form close, when no plugin may have been selected.
            if (_currentPlugin != null)
            {
                // Stop the plugin
                _currentPlugin.Stop();
                ReportMessage(@"Plugin stopped.");
            }

            // Update the controls
            UpdateRadarList();

            // Remove alarms
            lock (_lockAlarms)
            {
                _activeAlarms.Clear(); // Clear alarm command setting
            }
            UpdateAlarmListView();

            // Save config
            _configManager.Save();
        }

        /// <summary>
        /// Handles the plugin option clicked event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="ToolStripItemClickedEventArgs" /> instance containing the event data.
        /// </param>
        private void PluginOptionSelectedHandler(object sender, ToolStripItemClickedEventArgs e)
        {
            if (_currentPlugin != null)
            {
                // The previous plugin is stopped before the switch, so two plugins are never
                // running at once through this path.
                _currentPlugin.Stop();
            }

            // SingleOrDefault throws if two loaded plugins share a name. Menu items are keyed by
            // plugin name in ShowPlugins, so names are expected to be unique.
            _currentPlugin = _plugins.SingleOrDefault(p => p.Name == e.ClickedItem.Name);

            ReportMessage(
                _currentPlugin == null
                    ? $"The selected plugin, {e.ClickedItem.Name}, could not be found."
                    : $"The plugin, {e.ClickedItem.Name}, has been selected.");

            foreach (var item in tdbPlugins.DropDownItems.Cast<ToolStripMenuItem>())
            {
                item.CheckState = CheckState.Unchecked;
            }

            (e.ClickedItem as ToolStripMenuItem).CheckState = CheckState.Checked;

            // Start stays disabled until a plugin that actually resolved is chosen, because
            // Start() calls _currentPlugin without a null check.
            tscmdStart.Enabled = _currentPlugin != null;
            tsLblSelectedPlugin.Text = _currentPlugin == null ? "None" : _currentPlugin.Name;
        }

        /// <summary>
        /// Handles the track report menu click event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void CmdTrackReportClickHandler(object sender, EventArgs e)
        {
            var frm =
                new FrmMessage(
                    new TrackMessageView(
                        new TrackMessageViewModel(_callbacks, _configManager.Radars, _activeAlarms,
                            _moduleServer.TrackBuffer, null)));
            frm.ShowDialog();
        }

        /// <summary>
        /// Handles the alarm report menu click event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void CmdAlarmReportClickHandler(object sender, EventArgs e)
        {
            var frm =
                new FrmMessage(
                    new AlarmMessageView(
                        new AlarmMessageViewModel(_callbacks, _configManager.Radars, new AlarmMessage())));
            frm.ShowDialog();
        }

        /// <summary>
        /// Shows the highway alarm report click
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void HighwayReportClickHandler(object sender, EventArgs e)
        {
            var frm =
                new FrmMessage(
                    new HighwayAlarmMessageView(
                        new HighwayAlarmMessageViewModel(_callbacks, _configManager.Radars, new HighwayAlarmMessage())));
            frm.ShowDialog();
        }

        /// <summary>
        /// Handles the health alarm report menu click event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void HealthAlarmReportClickHandler(object sender, EventArgs e)
        {
            var frm =
               new FrmMessage(
                    new HealthAlarmMessageView(
                        new HealthAlarmMessageViewModel(_callbacks, _configManager.Radars, new HealthAlarmMessage())));
            frm.ShowDialog();
        }

        /// <summary>
        /// Handles the camera report menu click event
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void CmdCameraReportClickHandler(object sender, EventArgs e)
        {
            var viewModel = new CameraMessageViewModel(_callbacks);
            var frmMessage = new FrmMessage(new CameraMessageView(viewModel));
            frmMessage.ShowDialog();
        }

        /// <summary>
        /// Form closing
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ClosingHandler(object sender, CancelEventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Sensor double click event
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="MouseEventArgs" /> instance containing the event data.
        /// </param>
        private void SensorsDoubleClickHandler(object sender, MouseEventArgs e)
        {
            // The tag holds the radar ObjectId as set in UpdateRadarList. The break means only the
            // first matching radar opens, one dialog per double click.
            foreach (var sensor in lsvSensors.SelectedItems.Cast<ListViewItem>().Select(item => (int)item.Tag)
                .Select(id => _configManager.Radars.FirstOrDefault(r => r.ObjectId == id))
                .Where(sensor => sensor != null))
            {
                var data = new FrmData(new RadarDataView(new RadarDataViewModel(sensor, _configManager)));
                data.ShowDialog(this);
                break;
            }
        }

        /// <summary>
        /// Handles the selected changed event for the alarm
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void SelectedAlarmChangedHandler(object sender, EventArgs e)
        {
            ToggleClearAndDismiss();
        }

        /// <summary>
        /// Handles the clear alarm click event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void CmdClearAlarmClickHandler(object sender, EventArgs e)
        {
            if (lsvAlarms.SelectedItems.Count == 0)
            {
                MessageBox.Show(@"Select an alarm to clear.");
                return;
            }

            lock (_lockAlarms)
            {
                // Find the selected alarms the user confirms to clear
                var items = from ListViewItem item in lsvAlarms.SelectedItems
                            select _activeAlarms.SingleOrDefault(a => a.AlarmId == Convert.ToInt64(item.Tag))
                    into alarm
                            where alarm != null
                            where MessageBox.Show("Clear alarm: " + alarm.AlarmId + @"?", @"Clear Alarm",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK
                            select alarm;

                // Items declined by the user are filtered out before this loop, so only confirmed
                // alarms are cleared.
                foreach (var alarm in items)
                {
                    // Clear ignore period and set alarm inactive
                    alarm.IgnorePeriod = 0;
                    alarm.IsActive = false;
                    // SingleOrDefault throws if more than one radar holds an alarm with this id.
                    var radar = _moduleServer.Radars.SingleOrDefault(r => r.Alarms.Any(a => a.AlarmId == alarm.AlarmId));
                    if (radar != null)
                    {
                        var existingAlarm = radar.Alarms.SingleOrDefault(a => a.AlarmId == alarm.AlarmId);
                        if (existingAlarm != null)
                        {
                            radar.Alarms.Remove(existingAlarm);
                        }
                    }
                    _callbacks.AlarmUpdated(new AlarmUpdatedEventArgs(alarm));

                    // The alarm is removed from the shared list after the callback, so listeners
                    // are notified before it disappears from view.
                    _activeAlarms.Remove(alarm);

                    // If the module is off the list will peak
                    if (_moduleServer == null)
                    {
                        return;
                    }
                    // The list view is rebuilt after each cleared alarm. The rebuild is marshalled
                    // through BeginInvoke only if called off the UI thread, so here it runs
                    // straight away, inside the lock, which the same thread can re-enter.
                    UpdateAlarmListView();
                }
            }
        }

        /// <summary>
        /// Handles the dismiss alarm click event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void CmdDismissAlarmClickHandler(object sender, EventArgs e)
        {
            if (lsvAlarms.SelectedItems.Count == 0)
            {
                MessageBox.Show(@"Select an alarm to dismiss.");
                return;
            }

            lock (_lockAlarms)
            {
                var items = from ListViewItem item in lsvAlarms.SelectedItems
                            select _activeAlarms.SingleOrDefault(a => a.AlarmId == Convert.ToInt64(item.Tag))
                    into alarm
                            where alarm != null
                            where MessageBox.Show(@"Dismiss alarm: " + alarm.AlarmId + @" for 1 minute?", @"Dismiss Alarm",
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK
                            select alarm;

                foreach (var alarm in items)
                {
                    // Switch off alarm and set the ignore timer
                    alarm.IsActive = false;
                    // IgnorePeriod is in minutes, matching the "for 1 minute" prompt above.
                    // ResetIgnorePeriod then restarts that period from now.
                    alarm.IgnorePeriod = 1; // 1 min
                    alarm.ResetIgnorePeriod();

                    ReportMessage($"Dismissing alarm Id: {alarm.AlarmId}.");

                    _callbacks.AlarmUpdated(new AlarmUpdatedEventArgs(alarm));
                }
            }
            UpdateAlarmListView();
        }

        /// <summary>
        /// Handles the radar event update.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="Interfaces.SimulatorRadarUpdatedEventArgs" /> instance containing the event data.
        /// </param>
        private void RadarUpdatedHandler(object sender, Interfaces.SimulatorRadarUpdatedEventArgs e)
        {
            UpdateRadarList();
            ReportMessage(string.Format("Radar ID:{0}, [{1}] has been updated.", e.Radar.ObjectId, e.Radar.Name));
        }

        /// <summary>
        /// Handles the alarm change events.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void AlarmChangeHandler(object sender, OnAlarmChangeEventArgs e)
        {
            lock (_lockAlarms)
            {
                // SingleOrDefault throws if two alarms in the list share an id.
                var existingAlarm = _activeAlarms.SingleOrDefault(a => a.AlarmId == e.Alarm.AlarmId);
                if (existingAlarm != null && existingAlarm.AlarmState != AlarmStateTypes.Dismissed)
                {
                    // The stored instance is removed, also when the event carries a new one with
                    // the same id. A dismissed alarm is kept for its minute.
                    _activeAlarms.Remove(existingAlarm);
                }
                // Inactive incoming alarms are not added, so an alarm that arrives inactive drops
                // out of the view once it has been removed; nor is one whose id a kept, dismissed
                // alarm still holds, so each id stays once in the list.
                if (e.Alarm.IsActive && !_activeAlarms.Contains(existingAlarm))
                {
                    _activeAlarms.Add(e.Alarm);
                }
            }          
            // Update the list view
            UpdateAlarmListView();
        }

        /// <summary>
        /// Load plugins
        /// </summary>
        private void LoadPlugins()
        {
            ReportMessage(@"Loading plugins ...");

            _enterpriseContainer.OnReportMessage += ReportMessageHandler;
            // Only assemblies matching this file pattern are scanned for plugins.
            _enterpriseContainer.Initialise("Witness.Plugin.*.dll");

            _enterpriseContainer.RegisterType<IPluginParameter, PluginParameter>();
            // The instance is registered so that resolved plugins receive this form's server.
            _enterpriseContainer.RegisterInstance(new PluginParameter { PluginServer = _moduleServer });

            _enterpriseContainer.ComposeParts(this);

            foreach (var moduleType in _enterpriseContainer.ExportsOfType(typeof(ICanaryPlugin)))
            {
                try
                {
                    // A plugin that fails to resolve is logged and skipped, so loading continues
                    // with the rest.
                    var module = _enterpriseContainer.Resolve<ICanaryPlugin>(moduleType);
                    module.OnReportMessage += ReportMessageHandler;
                    _plugins.Add(module);
                    ReportMessage(module.Name + @" has been loaded.");
                }
                catch (Exception ex)
                {
                    ReportMessage(string.Format("Error loading plugin {0}. {1}", moduleType, ex.Message),
                        LogLevel.Error);
                }
            }
            // Report there are no modules
            if (_plugins.Count == 0)
            {
                ReportMessage(@"No plugins found.");
            }

            // Show the modules
            ShowPlugins();
        }

        /// <summary>
        /// Show the plugins in the menu.
        /// </summary>
        private void ShowPlugins()
        {
            var plugins = _plugins.Select(p => p.Name).ToList();
            var items =
                plugins.Select(
                    plugin => new ToolStripMenuItem { Name = plugin, Text = plugin });
            foreach (var item in items)
            {
                tdbPlugins.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Log internally.
        /// </summary>
        /// <param name="msg">
        /// The MSG.
        /// </param>
        /// <param name="level">
        /// One of <see cref="LogLevel"/>
        /// </param>
        private void ReportMessage(string msg, LogLevel level = LogLevel.Info)
        {
            LogMessage(level, msg);
        }

        /// <summary>
        /// Update the sensor list view.
        /// </summary>
        private void UpdateRadarList()
        {
            // Before the configuration is loaded, Radars may be null and the sensor list is left
            // as it is.
            if (_configManager.Radars == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new Action(UpdateRadarList));
                return;
            }

            lsvSensors.Items.Clear();

            foreach (var radar in _configManager.Radars.OrderBy(r => r.ObjectId))
            {
                var item = new ListViewItem(radar.Name) {Tag = radar.ObjectId};
                item.SubItems.Add(radar.ObjectId.ToString(CultureInfo.InvariantCulture));
                item.SubItems.Add(radar.AssetCode);
                item.SubItems.Add(radar.Range.ToString(CultureInfo.InvariantCulture));
                item.SubItems.Add(radar.Enabled.ToString());
                item.SubItems.Add(radar.IsConnected.ToString());
                lsvSensors.Items.Add(item);
            }
        }

        /// <summary>
        /// Update the alarm list view.
        /// </summary>
        private void UpdateAlarmListView()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(UpdateAlarmListView));
                return;
            }
           
            // The list is rebuilt from scratch, which drops the current selection. The buttons
            // below are therefore disabled to match.
            lsvAlarms.Items.Clear();

            lock (_lockAlarms)
            {
                // Alarms are ordered oldest first by LastSet.
                foreach (var alarm in _activeAlarms.OrderBy(a => a.LastSet))
                {
                    var item = new ListViewItem(alarm.AlarmId.ToString(CultureInfo.InvariantCulture));
                    item.SubItems.Add(alarm.AlarmSource.AlarmSourceType.ToString());
                    item.SubItems.Add(alarm.AlarmSource.Severity.ToString());
                    item.SubItems.Add(alarm.LastSet.ToString(CultureInfo.InvariantCulture));
                    item.SubItems.Add(alarm.AlarmDescription);  
                    item.SubItems.Add(alarm.IsAcknowledged.ToString());
                    item.Tag = alarm.AlarmId;
                    item.ForeColor = ChangeColorOfDismissed(alarm);

                    lsvAlarms.Items.Add(item);
                }
            }

            tscmdClearAlarm.Enabled = false;
            tscmdDismissAlarm.Enabled = false;
        }

        private static Color ChangeColorOfDismissed(IAlarmInstance alarm)
        {
            if (alarm.AlarmState != AlarmStateTypes.Dismissed)
            {
                return Color.Black;
            }
           
            return Color.Red;
        }

        /// <summary>
        /// Logs messages to the UI
        /// </summary>
        /// <param name="messageLogLevel">
        /// The message Log Level.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        private void LogMessage(LogLevel messageLogLevel, string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<LogLevel, string>(LogMessage), messageLogLevel, message);
                return;
            }

            txtLog.AppendText(messageLogLevel + @": " + message + Environment.NewLine);
        }

        private void ToggleControlsState(ConnectionState state)
        {
            switch (state)
            {
                case ConnectionState.Disconnected:
                case ConnectionState.Connected:
                    // Each of these is a toggle rather than a fixed value. The controls stay in
                    // sync only while Connected and Disconnected events alternate, and a repeated
                    // state flips them back.
                    tscmdStart.Enabled = !tscmdStart.Enabled;
                    tscmdStop.Enabled = !tscmdStop.Enabled;
                    tsdMessages.Enabled = !tsdMessages.Enabled;
                    tscmdLogData.Enabled = !tscmdLogData.Enabled;
                    break;
            }
        }

        /// <summary>
        /// The timer tick.
        /// </summary>
        /// <param name="state">
        /// The state.
        /// </param>
        private void TimerTick(object state)
        {
            lock (_lockAlarms)
            {
                // Alarms that were made inactive but are not in the Dismissed state are turned
                // back on at the next tick. A dismissed alarm stays off here until its state
                // changes elsewhere.
                var inactiveAlarms = _activeAlarms.Where(a => a.IsActive == false && (a.AlarmState != AlarmStateTypes.Dismissed)).ToList();

                foreach (var alarm in inactiveAlarms)
                {
                    alarm.IsActive = true;
                    alarm.ResetLastSet();
                    ReportMessage($"Reactivating alarm Id: {alarm.AlarmId}.", LogLevel.Info);
                    _callbacks.AlarmUpdated(new AlarmUpdatedEventArgs(alarm));
                }
                // When nothing was reactivated, the list view is not rebuilt, which avoids
                // clearing the selection and disabling the Clear and Dismiss buttons every second.
                if (inactiveAlarms.Count == 0)
                {
                    return;
                }

                // This call is made while _lockAlarms is held on a pool thread. It only queues
                // work through BeginInvoke, so the UI thread takes the lock afterwards and the two
                // threads do not block each other.
                UpdateAlarmListView();
            }
        }

        /// <summary>
        /// Toggle status if selected alarm is clearable or dismissable.
        /// </summary>
        private void ToggleClearAndDismiss()
        {
            tscmdClearAlarm.Enabled = lsvAlarms.SelectedItems.Count != 0;
            var item = lsvAlarms.SelectedItems.Cast<ListViewItem>().FirstOrDefault(a => a.Tag != null);
            IEnumerable<IAlarmInstance> collection;

            lock (_lockAlarms)
            {
                if (item != null)
                {
                    // The query is enumerated by Any() inside the lock. Dismiss is offered only
                    // for an alarm that is not already in the Dismissed state.
                    collection = _activeAlarms.Where(a => a.AlarmId == Convert.ToInt64(item.Tag) && a.AlarmState != AlarmStateTypes.Dismissed);
                }
                else
                {
                    collection = new List<IAlarmInstance>();
                }
                tscmdDismissAlarm.Enabled = collection.Any();
            }
        }

        #endregion Methods
    }
}
