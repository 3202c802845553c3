/*
 * Binds a radar view model's properties to the designer-built controls and saves only when a name
 * is present. The constructor builds the controls and keeps the model. Initialise must then be
 * called once to attach the bindings; a second call throws, because a control property can hold
 * only one binding. UpdateData checks the data first and passes it to the model only when the
 * check passes.
 */
using System;
using System.Windows.Forms;
using Witness.Canary.Simulator.Interfaces;

namespace Witness.Canary.Simulator.Views
{
    public partial class RadarDataView : UserControl, IDataControl
    {
        private readonly IRadarDataViewModel _data;

        public RadarDataView(IRadarDataViewModel data)
        {
            InitializeComponent();

            _data = data;
        }

        public void Initialise()
        {
            Text = "Update Radar";
            txtObjectId.DataBindings.Add("Text", _data, "ObjectId", false, DataSourceUpdateMode.OnPropertyChanged);
            txtAssetCode.DataBindings.Add("Text", _data, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
            
            chkEnabled.DataBindings.Add("Checked", _data, "IsEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            chkConnected.DataBindings.Add("Checked", _data, "IsConnected", false, DataSourceUpdateMode.OnPropertyChanged);
            // Never mode makes these bindings display-only: IsEnabled shows or hides the Connected
            // row and the health group, while IsConnected enables or disables that group.
            lblConnected.DataBindings.Add("Visible", _data, "IsEnabled", false, DataSourceUpdateMode.Never);
            chkConnected.DataBindings.Add("Visible", _data, "IsEnabled", false, DataSourceUpdateMode.Never);
            
            gbxHealthAttributes.DataBindings.Add("Enabled", _data, "IsConnected", false, DataSourceUpdateMode.Never);
            gbxHealthAttributes.DataBindings.Add("Visible", _data, "IsEnabled", false, DataSourceUpdateMode.Never);
            // Formatting on: text that is no number (an emptied box) is not written, nor thrown.
            txtPacketRate.DataBindings.Add("Text", _data, "PacketRate", true, DataSourceUpdateMode.OnPropertyChanged);
            txtTemperature.DataBindings.Add("Text", _data, "Temperature", true, DataSourceUpdateMode.OnPropertyChanged);
            txtRotation.DataBindings.Add("Text", _data, "Rotation", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Returns false and leaves the model unchanged when the check fails, so the caller can
        /// keep the view open.
        /// </summary>
        public bool UpdateData()
        {
            var isValid = ValidateData();

            if (isValid)
            {
                _data.UpdateData();
            }

            return isValid;
        }

        private bool ValidateData()
        {
            // Only Name is checked; a null or empty name shows the warning and returns false.
            if (String.IsNullOrEmpty(_data.Name))
            {
                MessageBox.Show(@"Please ensure all message fields have been completed.", @"Missing or Invalid Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
