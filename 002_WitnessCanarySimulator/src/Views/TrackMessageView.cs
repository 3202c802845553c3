/*
 * Edits one track message through a view model. Initialise binds each input to a named property of
 * that model, fills the sensor list with connected, enabled sensors and fills the alarm list with
 * active circuit alarms, oldest last-set first. SendMessage passes the checked alarms to the
 * model's SendTrack, and the clear button asks the model to empty its track buffer and reports the
 * result. The constructor stores the model that Initialise binds to, so Initialise must be called
 * after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Views
{
    public partial class TrackMessageView : UserControl, IMessageControl
    {
        private readonly ITrackMessageViewModel _data;

        public List<string> ValidationErrors { get; private set;}

        public TrackMessageView(ITrackMessageViewModel data)
        {
            InitializeComponent();

            ValidationErrors = new List<string>();
            _data = data;
        }
        public void Initialise()
        {
            Text = "Send Track Message";

            txtId.DataBindings.Add("Text", _data, "TrackId");
            txtUniqueId.DataBindings.Add("Text", _data, "TrackUniqueId");
            txtTrackX.DataBindings.Add("Text", _data, "X");
            txtTrackY.DataBindings.Add("Text", _data, "Y");
            txtTrackZ.DataBindings.Add("Text", _data, "Z");
            txtDirection.DataBindings.Add("Text", _data, "DirectionDegrees");
            txtSpeed.DataBindings.Add("Text", _data, "Speed");

            // OnPropertyChanged pushes IsCwTrack to the model as soon as the box is toggled. The
            // three Enabled bindings below follow the same property, so the section, lane and name
            // boxes switch on or off at once.
            chkIsCwTrack.DataBindings.Add("Checked", _data, "IsCwTrack", false, DataSourceUpdateMode.OnPropertyChanged);
            txtSectionId.DataBindings.Add("Text", _data, "SectionId");
            txtLaneId.DataBindings.Add("Text", _data, "LaneId");
            txtCwName.DataBindings.Add("Text", _data, "CwName");
            txtSectionId.DataBindings.Add("Enabled", _data, "IsCwTrack", false, DataSourceUpdateMode.OnPropertyChanged);
            txtLaneId.DataBindings.Add("Enabled", _data, "IsCwTrack", false, DataSourceUpdateMode.OnPropertyChanged);
            txtCwName.DataBindings.Add("Enabled", _data, "IsCwTrack", false, DataSourceUpdateMode.OnPropertyChanged);

            // The enum values are loaded before SelectedItem is bound, so the model's
            // ClassificationType can match one of the listed items.
            cboClassification.DataSource = Enum.GetValues(typeof(ClassificationTypes));
            cboClassification.DataBindings.Add("SelectedItem", _data, "ClassificationType");
            txtProbability.DataBindings.Add("Text", _data, "ClassificationProbability");
            txtSizeAzimuth.DataBindings.Add("Text", _data, "SizeInAz");
            txtSizeRange.DataBindings.Add("Text", _data, "SizeInRange");
            
            txtLat.DataBindings.Add("Text", _data, "Latitude");
            txtLong.DataBindings.Add("Text", _data, "Longitude");

            // Only ObjectId and AssetCode are projected; the DisplayMember and ValueMember strings
            // below must match these property names.
            var connectedRadars = _data.Sensors.Where(s => s.IsConnected && s.Enabled).Select(t => new {t.ObjectId, t.AssetCode});

            cboRadar.DisplayMember = "AssetCode";
            cboRadar.ValueMember = "ObjectId";
            // The list is set before SelectedValue is bound, so SensorId can pick an ObjectId from
            // it.
            cboRadar.DataSource = connectedRadars.ToArray();
            cboRadar.DataBindings.Add("SelectedValue", _data, "SensorId");

            var trackAlarms = _data.Alarms.Where(a => a.IsActive && a.AlarmSource.AlarmSourceType == AlarmSourceType.Circuit).OrderBy(a => a.LastSet);
            foreach(var alarm in trackAlarms)
            {
                var item = new ListViewItem(alarm.AlarmId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                item.SubItems.Add(alarm.AlarmDescription);
                // The alarm is kept in Tag so that SendMessage can recover it from the checked
                // rows.
                item.Tag = alarm;

                lsvAlarms.Items.Add(item);
            }
        }

        #region IMessageControl
        public bool SendMessage()
        {
            // The query is lazy and is enumerated only when SendTrack reads it. Each cast relies
            // on the Tag set in Initialise.
            var alarms = lsvAlarms.CheckedItems.OfType<ListViewItem>().Select(i=>(IAlarmInstance)i.Tag);

            // Because && short-circuits, SendTrack runs only when ValidateData returns true.
            return ValidateData() && _data.SendTrack(alarms);
        }
        #endregion

        #region Validation
        private bool ValidateData()
        {
            // Errors from any earlier attempt are removed before the result is returned.
            ValidationErrors.Clear();
            return true;
        }
        #endregion

        private void btnClearTracks_Click(object sender, EventArgs e)
        {
            // A false result shows a warning box; a true result shows a plain confirmation.
            if (!_data.ClearTracks())
            {
                MessageBox.Show("Error on clearing tracks", "Clear Track Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Tracks Cleared from Buffer.");
            }
        }
    }
}
