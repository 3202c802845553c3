using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Witness.Canary.Common.Interfaces;
using Witness.Canary.Simulator.Interfaces;
using Witness.Canary.Simulator.UI;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Jobs S1-S8: the Canary Simulator's FrmMain on its own STA thread (under Xvfb), driven through
    /// its own menus, buttons and dialogs, with a started plug-in whose output a loopback client
    /// reads. The plug-ins are taken from "Plugins" beside the test assemblies; their configuration
    /// files and the simulator's settings file are written there, and each test puts back what it
    /// found.
    /// </summary>
    [Collection("Plugins")]
    public class SimulatorTests : IDisposable
    {
        private const int WaitMs = 10000;
        private const string Icd001 = "ICD001 XML Plugin";
        private const string Icd002 = "ICD002 XML Plugin";
        private const string SettingsFile = "Witness.Canary.Simulator.Settings.xml";
        private static readonly string[] Plugins = { "ICD001Interface", "ICD002Interface", "ICD100Interface" };

        private readonly string _dir = Path.GetDirectoryName(typeof(FrmMain).Assembly.Location);
        private readonly Dictionary<string, byte[]> _savedFiles = new Dictionary<string, byte[]>();
        private readonly List<string> _copiedPlugins = new List<string>();
        private readonly string[] _logsBefore = LogFiles();
        private readonly List<Simulator> _windows = new List<Simulator>();
        private readonly List<TcpClient> _clients = new List<TcpClient>();

        public SimulatorTests()
        {
            // FrmMain looks for its plug-ins in "Plugins" beside Witness.Framework.Common.dll.
            Directory.CreateDirectory(Path.Combine(_dir, "Plugins"));
            foreach (var plugin in Plugins.Select(p => "Witness.Plugin." + p + ".dll").Where(p => !File.Exists(Path.Combine(_dir, "Plugins", p))))
            {
                File.Copy(Path.Combine(_dir, plugin), Path.Combine(_dir, "Plugins", plugin));
                _copiedPlugins.Add(Path.Combine(_dir, "Plugins", plugin));
            }
            // Each test starts without these files (the defaults); what was there is put back.
            foreach (var path in Plugins.Select(p => p + ".xml").Concat(new[] { SettingsFile }).Select(f => Path.Combine(_dir, f)))
            {
                _savedFiles[path] = File.Exists(path) ? File.ReadAllBytes(path) : null;
                File.Delete(path);
            }
        }

        public void Dispose()
        {
            try
            {
                // The windows close first: a plug-in stopped drops its clients without complaint.
                _windows.ForEach(w => w.Dispose());
                _clients.ForEach(c => c.Close());
            }
            finally
            {
                _savedFiles.Keys.ToList().ForEach(File.Delete);
                foreach (var saved in _savedFiles.Where(f => f.Value != null))
                {
                    File.WriteAllBytes(saved.Key, saved.Value);
                }
                _copiedPlugins.ForEach(File.Delete);
                if (Directory.Exists(Path.Combine(_dir, "Plugins")) && !Directory.EnumerateFileSystemEntries(Path.Combine(_dir, "Plugins")).Any())
                {
                    Directory.Delete(Path.Combine(_dir, "Plugins"));
                }
                LogFiles().Except(_logsBefore).ToList().ForEach(File.Delete);
            }
        }

        [Fact]
        public void S1_MainWindowLoadsAndListsTheThreePlugins()
        {
            var sim = Open();
            Assert.All(new[] { "ICD001", "ICD002", "ICD100" }, n => Assert.Contains(n + " XML Plugin has been loaded.", sim.Log));
            Assert.Equal(new[] { Icd001, Icd002, "ICD100 XML Plugin" }, sim.Ui(() => sim.Get<ToolStripDropDownButton>("tdbPlugins")
                .DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).OrderBy(t => t).ToArray()));
        }

        [Fact]
        public void S2_StartListsSensorsAndListensStopAndCloseStopAndSave()
        {
            var settings = Path.Combine(_dir, SettingsFile);
            var sim = Open();
            var server = sim.Get<ISimulatorPluginServer>("_moduleServer");
            var port = WriteConfig(Icd001, "");
            sim.SelectPlugin(Icd001);
            sim.Click("tscmdStart");
            Assert.Equal(new[] { "Radar 1", "Radar 2" }, sim.Ui(() => sim.Get<ListView>("lsvSensors").Items
                .Cast<ListViewItem>().Select(i => i.Text).ToArray()));
            Assert.Equal(2, server.Trackers.Count);
            Assert.All(server.Trackers, t => Assert.Equal(ConnectionProviderTypes.Witness, t.ConnectionProvider.ConnectionType));
            Assert.Equal(3, server.GetModuleInfoStatuses().Count);
            Assert.True(sim.Enabled("tscmdStop") && sim.Enabled("tsdMessages") && !sim.Enabled("tscmdStart"));
            Connect(port);
            sim.Click("tscmdStop");
            Wire.WaitUntilClosed(port, WaitMs);
            Assert.True(sim.Enabled("tscmdStart") && !sim.Enabled("tscmdStop") && !sim.Enabled("tsdMessages"));
            Assert.Empty(server.GetModuleInfoStatuses());
            Assert.Contains("Name=\"Radar 2\"", File.ReadAllText(settings));

            // Started again, the window is closed: closing stops the plug-in as well.
            port = WriteConfig(Icd001, "");
            sim.Click("tscmdStart");
            Connect(port);
            sim.Dispose();
            Wire.WaitUntilClosed(port, WaitMs);

            // A window closed before any Start leaves the saved configuration as it is.
            var saved = File.ReadAllBytes(settings);
            var written = File.GetLastWriteTimeUtc(settings);
            Open().Dispose();
            Assert.Equal(saved, File.ReadAllBytes(settings));
            Assert.Equal(written, File.GetLastWriteTimeUtc(settings));
        }

        [Fact]
        public void S3_RadarDialogUpdatesTheRadarAndRefusesAnEmptyName()
        {
            var sim = Open(Icd001);
            var server = sim.Get<ISimulatorPluginServer>("_moduleServer");
            var statusUpdates = 0;
            server.OnModuleInfoStatusUpdated += (s, e) => Interlocked.Increment(ref statusUpdates);

            // On the Sensors tab, double-click the second sensor.
            var sensors = sim.Get<ListView>("lsvSensors");
            var dialog = sim.OpenDialog(() =>
            {
                sim.Get<TabControl>("tabMain").SelectedTab = sim.Get<TabPage>("tabSensors");
                sensors.Items[1].Selected = true;
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(sensors, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
            });
            Assert.Equal("RADAR02", sim.Ui(() => sim.Control(dialog, "txtAssetCode").Text));

            // An empty name: the dialog says so and stays open, the radar unchanged.
            sim.Enter(dialog, "txtAssetCode", string.Empty);
            Assert.Equal("Missing or Invalid Data", sim.ClickAndAnswer(() => Field<Button>(dialog, "cmdUpdate").PerformClick()));
            Assert.True(sim.Ui(() => dialog.Visible && dialog.DialogResult == DialogResult.None));
            var radar = sim.Get<IConfigurationManager>("_configManager").Radars.Single(r => r.ObjectId == 2);
            Assert.Equal("RADAR02", radar.AssetCode);

            sim.Enter(dialog, "txtAssetCode", "NORTH02");
            sim.Enter(dialog, "txtTemperature", string.Empty); // emptied on the way: no number, no harm
            sim.Enter(dialog, "txtTemperature", "71.5");
            sim.Enter(dialog, "chkConnected", false);
            sim.Ui(() => Field<Button>(dialog, "cmdUpdate").PerformClick());
            Assert.Equal(DialogResult.OK, sim.Ui(() => dialog.DialogResult));
            Assert.Equal("NORTH02", radar.AssetCode);
            Assert.Equal(71.5, radar.RadarData.Temperature);
            Assert.False(radar.IsConnected);
            sim.WaitForLog("Radar ID:2, [Radar 2] has been updated.");
            Assert.Equal(new[] { "Radar 2", "2", "NORTH02", "500", "True", "False" }, sim.Ui(() => sensors.Items[1].SubItems
                .Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()));
            Assert.Equal(1, statusUpdates);
            var status = server.GetModuleInfoStatuses().Single(m => m.UniqueId == radar.UniqueId);
            Assert.Equal(ConnectionStatus.Offline, status.ConnectionStatus);
            Assert.Equal(71.5, status.HealthInfos.Single(h => h.HealthType == HealthType.Temperature).Value);
        }

        [Fact]
        public void S4_TrackDialogTrackReachesAnIcd001ClientAndClearEmptiesTheBuffer()
        {
            var sim = Open(Icd001);
            var client = Connect(sim.Port);
            sim.WaitForLog(": Connected");
            var dialog = sim.OpenDialog("tsmTrackReport");
            sim.Enter(dialog, "txtId", "42");
            sim.Enter(dialog, "txtTrackX", "120");
            sim.Enter(dialog, "txtTrackY", "-35");
            sim.Send(dialog);

            var track = ReadXml(client, true, "TrackReport", r => Attr(r, "Track", "Id") == "42");
            Assert.Equal("120", Attr(track, "Location", "X"));
            Assert.Equal("-35", Attr(track, "Location", "Y"));

            // Another track, cleared from the buffer long before it could expire there.
            var uniqueId = Guid.NewGuid();
            sim.Enter(dialog, "txtUniqueId", uniqueId.ToString());
            sim.Send(dialog);
            var buffer = sim.Get<ISimulatorPluginServer>("_moduleServer").TrackBuffer;
            Assert.True(Wire.Until(() => buffer.ContainsKey(uniqueId), WaitMs));
            Assert.Equal(string.Empty, sim.ClickAndAnswer(() => ((Button)sim.Control(dialog, "btnClearTracks")).PerformClick()));
            Assert.Empty(buffer);
        }

        [Fact]
        public void S5_AlarmDialogsRaiseAlarmsSentAsIcd001AlarmReports()
        {
            var sim = Open(Icd001, "<AutoSendAlarmReport>true</AutoSendAlarmReport>");
            var server = sim.Get<ISimulatorPluginServer>("_moduleServer");
            var statusUpdates = 0;
            server.OnModuleInfoStatusUpdated += (s, e) => Interlocked.Increment(ref statusUpdates);
            var alarms = sim.Get<List<IAlarmInstance>>("_activeAlarms");
            var client = Connect(sim.Port);
            sim.WaitForLog(": Connected");
            foreach (var menu in new[] { "tsmDefaultAlarmReport", "tsmHighwayAlarmReport", "tsmHealthAlarmReport" })
            {
                var dialog = sim.OpenDialog(menu);

                // Without a description Send refuses, with the error the dialog then shows.
                var view = Field<IMessageControl>(dialog, "_messageControl");
                Assert.False(sim.Ui(() => view.SendMessage()));
                Assert.Equal(new[] { "Alarm description is mandatory." }, view.ValidationErrors);
                Assert.DoesNotContain(sim.Ui(() => alarms.ToArray()), a => a.AlarmDescription.Contains(menu));

                sim.Enter(dialog, "txtDescription", menu);
                var updatesBefore = statusUpdates;
                sim.Send(dialog);
                var alarm = sim.Ui(() => alarms.Single(a => a.AlarmDescription.Contains(menu)));
                Assert.NotNull(sim.Ui(() => sim.AlarmItem(alarm.AlarmId)));
                Assert.NotNull(ReadXml(client, true, "AlarmReport", r => Attr(r, "Alarm", "AlarmId") == alarm.AlarmId.ToString()));
                sim.CloseDialog(dialog);
                if (menu == "tsmHealthAlarmReport")
                {
                    // The dialog's default: a temperature alarm of the first radar.
                    var radar = server.Radars.Single(r => r.ObjectId == 1);
                    var health = server.GetModuleInfoStatuses().Single(m => m.UniqueId == radar.UniqueId).HealthInfos;
                    Assert.Equal(HealthStatus.Unhealthy, health.Single(h => h.HealthType == HealthType.Temperature).HealthStatus);
                    Assert.True(statusUpdates > updatesBefore);
                }
            }
        }

        [Fact]
        public void S6_CameraDialogReportReachesAnIcd001Client()
        {
            // The plug-in's default leaves AutoSendCameraReport off: it is switched on here.
            var sim = Open(Icd001, "<AutoSendCameraReport>true</AutoSendCameraReport>");
            var client = Connect(sim.Port);
            sim.WaitForLog(": Connected");
            var dialog = sim.OpenDialog("tsmCameraReport");
            sim.Enter(dialog, "txtCameraId", string.Empty); // emptied on the way: no number, no harm
            sim.Enter(dialog, "txtCameraId", "5");
            sim.Enter(dialog, "cboMoveType", CameraMoveSourceType.Stationary);
            sim.Send(dialog);

            var report = ReadXml(client, true, "CameraReport", r => Attr(r, "Camera", "CameraId") == "5");
            Assert.Equal("Stationary", Attr(report, "Camera", "MoveType"));
            Assert.Equal("false", Attr(report, "Camera", "Active"));
        }

        [Fact]
        public void S7_DismissGreysOutUntilReactivatedAndClearSendsIcd002ClearedReport()
        {
            var sim = Open(Icd002);
            var alarms = sim.Get<List<IAlarmInstance>>("_activeAlarms");
            var client = Connect(sim.Port);
            sim.WaitForLog(": Connected");
            var dialog = sim.OpenDialog("tsmDefaultAlarmReport");
            foreach (var text in new[] { "Gate A", "Gate B" })
            {
                sim.Enter(dialog, "txtDescription", text);
                sim.Send(dialog);
            }
            sim.CloseDialog(dialog);
            var a = sim.Ui(() => alarms.Single(x => x.AlarmDescription.Contains("Gate A")));
            var b = sim.Ui(() => alarms.Single(x => x.AlarmDescription.Contains("Gate B")));

            // The client accepts both alarms, as an ICD002 client does.
            foreach (var alarm in new[] { a, b })
            {
                Assert.NotNull(ReadXml(client, false, "AlarmReport", r => (string)r.Attribute("UniqueId") == alarm.UniqueId.ToString()));
                Wire.WriteIcd002(client.GetStream(), new XElement(XName.Get("AlarmAcceptedReport", "ICDNAV002-AlarmAcceptedReport"),
                    new XAttribute("Reported", DateTime.Now), new XAttribute("UniqueId", alarm.UniqueId)).ToString());
                sim.WaitForLog("Message ID: " + alarm.UniqueId + " has been accepted.");
            }

            // Dismiss A: red, and left off by the 1 s timer while its minute lasts.
            sim.SelectAlarm(a.AlarmId);
            Assert.Equal("Dismiss Alarm", sim.ClickAndAnswer(() => sim.Get<ToolStripItem>("tscmdDismissAlarm").PerformClick()));
            Assert.True(Wire.Until(() => sim.Ui(() => sim.AlarmItem(a.AlarmId).ForeColor) == Color.Red, WaitMs));
            Thread.Sleep(1500);
            Assert.False(a.IsActive);
            Assert.Equal(Color.Red, sim.Ui(() => sim.AlarmItem(a.AlarmId).ForeColor));

            // Once the minute is over, the timer turns it on again.
            a.GetType().GetField("_ignore", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(a, DateTime.UtcNow.AddMinutes(-2));
            sim.WaitForLog("Reactivating alarm Id: " + a.AlarmId + ".");
            Assert.True(a.IsActive);
            Assert.True(Wire.Until(() => sim.Ui(() => sim.AlarmItem(a.AlarmId).ForeColor) == Color.Black, WaitMs));

            // A server's copy of A (a new instance with A's id) takes A's place: the id stays once.
            var copy = (IAlarmInstance)((AlarmInstance)a).Clone();
            sim.Ui(() => sim.Get<ICanaryWitnessCallbacks>("_callbacks").AlarmUpdated(new AlarmUpdatedEventArgs(copy)));
            Assert.Same(copy, sim.Ui(() => alarms.Single(x => x.AlarmId == a.AlarmId)));

            // Clear B: it leaves Active Alarms and the plug-in sends its ClearedReport.
            sim.SelectAlarm(b.AlarmId);
            Assert.Equal("Clear Alarm", sim.ClickAndAnswer(() => sim.Get<ToolStripItem>("tscmdClearAlarm").PerformClick()));
            Assert.True(Wire.Until(() => sim.Ui(() => sim.AlarmItem(b.AlarmId)) == null, WaitMs));
            Assert.DoesNotContain(b, sim.Ui(() => alarms.ToArray()));
            Assert.NotNull(ReadXml(client, false, "ClearedReport", r => (string)r.Attribute("UniqueId") == b.UniqueId.ToString()));
        }

        [Fact]
        public void S8_LogMessagesWritesTheLogAndAnEmptyLogNothing()
        {
            var sim = Open(Icd001);
            var log = sim.Get<TextBox>("txtLog");
            var text = sim.Ui(() =>
            {
                var t = log.Text;
                sim.Get<ToolStripItem>("tscmdLogData").PerformClick();
                return t;
            });
            var file = Assert.Single(LogFiles().Except(_logsBefore));
            Assert.Equal(text, File.ReadAllText(file));
            sim.WaitForLog("Message log data saved to file: " + Path.GetFileName(file));

            // The operator empties the log box: Log Messages then writes no file.
            sim.Ui(() =>
            {
                log.Clear();
                sim.Get<ToolStripItem>("tscmdLogData").PerformClick();
            });
            Assert.Equal(new[] { file }, LogFiles().Except(_logsBefore));
            Assert.Equal(text, File.ReadAllText(file));
        }

        /// <summary>
        /// Opens a window; given a plug-in, writes its configuration, chooses it and clicks Start.
        /// </summary>
        private Simulator Open(string plugin = null, string config = "")
        {
            var port = plugin == null ? 0 : WriteConfig(plugin, config);
            var sim = new Simulator { Port = port };
            _windows.Add(sim);
            if (plugin != null)
            {
                sim.SelectPlugin(plugin);
                sim.Click("tscmdStart");
            }
            return sim;
        }

        /// <summary>
        /// Writes the plug-in's configuration: the elements given and a free TCP port (returned),
        /// in the form the plug-in's serialiser writes. ICD001's TcpServer (001 Config.TcpServer)
        /// marks Enabled and Port YAXAttributeForClass, so they are attributes; ICD002's
        /// TcpXmlServer does not, so they are child elements.
        /// </summary>
        private int WriteConfig(string plugin, string elements)
        {
            var port = Wire.FreeTcpPort();
            var tcpServer = plugin == Icd002
                ? "<TcpServer><Enabled>true</Enabled><Port>" + port + "</Port></TcpServer>"
                : "<TcpServer Enabled=\"true\" Port=\"" + port + "\" />";
            File.WriteAllText(Path.Combine(_dir, plugin.Substring(0, 6) + "Interface.xml"),
                "<PluginConfig>" + elements + tcpServer + "</PluginConfig>");
            return port;
        }

        private static string[] LogFiles() => Directory.GetFiles(Environment.CurrentDirectory, "CanarySimulator-log-*.txt");

        /// <summary>
        /// A client of the port, as soon as something listens there. Clients are closed only
        /// after the windows, once their plug-in has stopped.
        /// </summary>
        private TcpClient Connect(int port)
        {
            var client = Wire.Connect(port, WaitMs);
            _clients.Add(client);
            return client;
        }

        /// <summary>
        /// Reads frames (Wire.ReadIcd001 or Wire.ReadIcd002) until one with the given root matches,
        /// skipping heartbeats and other reports.
        /// </summary>
        private static XElement ReadXml(TcpClient client, bool icd001, string root, Func<XElement, bool> match)
        {
            var stream = client.GetStream();
            var deadline = DateTime.UtcNow.AddMilliseconds(WaitMs);
            while (DateTime.UtcNow < deadline)
            {
                var xml = icd001 ? Wire.ReadIcd001(stream) : Wire.ReadIcd002(stream);
                if (xml.Name.LocalName == root && match(xml))
                {
                    return xml;
                }
            }
            throw new TimeoutException("no " + root + " came");
        }

        private static string Attr(XElement root, string element, string attribute) =>
            (string)root.Descendants().First(d => d.Name.LocalName == element).Attribute(attribute);

        private static T Field<T>(object owner, string name, Type type = null)
        {
            type = type ?? owner.GetType();
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return field != null ? (T)field.GetValue(owner) : Field<T>(owner, name, type.BaseType);
        }

        /// <summary>
        /// FrmMain run on its own STA thread as Program runs it. Whatever touches a window runs on
        /// that thread; what opens a modal dialog or message box is begun there without waiting,
        /// and the dialog is then found among the open forms.
        /// </summary>
        private sealed class Simulator : IDisposable
        {
            private readonly Thread _thread;
            private int _pending;
            private Exception _error;

            public Simulator()
            {
                var shown = new ManualResetEventSlim();
                _thread = new Thread(() =>
                {
                    try
                    {
                        Form = new FrmMain();
                        Form.Shown += (s, e) => shown.Set();
                        Application.Run(Form);
                    }
                    catch (Exception e)
                    {
                        _error = e;
                        shown.Set();
                    }
                }) { IsBackground = true };
                _thread.SetApartmentState(ApartmentState.STA);
                _thread.Start();
                Assert.True(shown.Wait(WaitMs) && _error == null, "the main window did not open: " + _error);
            }

            public FrmMain Form { get; private set; }
            public int Port { get; set; }
            public string Log => Ui(() => Get<TextBox>("txtLog").Text);
            public T Get<T>(string field) => Field<T>(Form, field);
            public bool Enabled(string item) => Ui(() => Get<ToolStripItem>(item).Enabled);
            public void Click(string item) => Ui(() => Get<ToolStripItem>(item).PerformClick());
            public void Send(Form dialog) => Ui(() => Field<Button>(dialog, "cmdSend").PerformClick());
            public void WaitForLog(string text) => Assert.True(Wire.Until(() => Log.Contains(text), WaitMs), "not in the log: " + text);
            public Control Control(Form dialog, string name) => Field<Control>(Field<Control>(dialog, "_messageControl"), name);
            public Form OpenDialog(string menuItem) => OpenDialog(() => Get<ToolStripItem>(menuItem).PerformClick());

            public ListViewItem AlarmItem(uint alarmId) =>
                Get<ListView>("lsvAlarms").Items.Cast<ListViewItem>().SingleOrDefault(i => Convert.ToUInt32(i.Tag) == alarmId);

            public T Ui<T>(Func<T> func)
            {
                var call = Form.BeginInvoke(func);
                Assert.True(call.AsyncWaitHandle.WaitOne(WaitMs), "the window did not respond");
                return (T)Form.EndInvoke(call);
            }

            public void Ui(Action action) => Ui(() => { action(); return true; });

            public void SelectPlugin(string name)
            {
                Ui(() => Get<ToolStripDropDownButton>("tdbPlugins").DropDownItems[name].PerformClick());
                Assert.Equal(name, Ui(() => Get<ToolStripStatusLabel>("tsLblSelectedPlugin").Text));
            }

            public void SelectAlarm(uint alarmId)
            {
                Ui(() => AlarmItem(alarmId).Selected = true);
                Assert.True(Enabled("tscmdClearAlarm"));
            }

            public Form OpenDialog(Action open)
            {
                Begin(open);
                return WaitForForm(f => f is FrmMessage || f is FrmData);
            }

            public void CloseDialog(Form dialog)
            {
                Ui(dialog.Close);
                Assert.True(Wire.Until(() => _pending == 0, WaitMs), "the dialog did not return");
            }

            /// <summary>
            /// Enters a value as a user does: types the text, ticks the box or picks the item, and
            /// leaves the field, which validates it (and so writes it to the view model).
            /// </summary>
            public void Enter(Form dialog, string name, object value) => Ui(() =>
            {
                var control = Control(dialog, name);
                control.GetType().GetProperty(value is bool ? "Checked" : value is string ? "Text" : "SelectedItem").SetValue(control, value);
                dialog.ValidateChildren();
            });

            /// <summary>
            /// Begins the click, answers OK to the message box it shows and returns its caption.
            /// </summary>
            public string ClickAndAnswer(Action click)
            {
                Begin(click);
                var box = WaitForForm(f => f.GetType().Name == "MessageBoxForm");
                return Ui(() =>
                {
                    box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    return box.Text;
                });
            }

            public void Dispose()
            {
                if (!_thread.IsAlive)
                {
                    return;
                }
                // Dialogs and message boxes still open are closed first, then the main window once
                // the calls that showed them have returned.
                Ui(() => Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList().ForEach(f => f.Close()));
                Assert.True(Wire.Until(() => _pending == 0, WaitMs), "a dialog did not return");
                Form.BeginInvoke(new Action(Form.Close));
                Assert.True(_thread.Join(WaitMs), "the main window did not close");
                Assert.Null(_error);
            }

            /// <summary>
            /// Begins what shows a modal window, without waiting; its error fails the test at Dispose.
            /// </summary>
            private void Begin(Action action)
            {
                Interlocked.Increment(ref _pending);
                Form.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        _error = e;
                    }
                    Interlocked.Decrement(ref _pending);
                }));
            }

            private Form OpenForm(Func<Form, bool> match) => Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(match));

            private Form WaitForForm(Func<Form, bool> match)
            {
                Form form = null;
                Assert.True(Wire.Until(() => (form = OpenForm(match)) != null && Ui(() => form.Visible), WaitMs), "no window opened");
                return form;
            }
        }
    }
}
