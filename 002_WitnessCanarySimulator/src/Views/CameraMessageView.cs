/*
 * Shows a camera update message as a user control whose text boxes and move-source list are bound
 * to an ICameraMessagetViewModel, so edits reach the view model as they are made. The constructor
 * builds the controls and stores the view model, and Initialise must run afterwards to set up the
 * bindings. SendMessage checks ValidationErrors first and only then asks the view model to send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Interfaces;

namespace Witness.Canary.Simulator.Views
{
    public partial class CameraMessageView : UserControl, IMessageControl
    {
        private readonly ICameraMessagetViewModel _data;

        public List<string> ValidationErrors { get; private set; }

        public CameraMessageView(ICameraMessagetViewModel data)
        {
            InitializeComponent();
            ValidationErrors = new List<string>();
            _data = data;

            cboMoveType.SelectedIndexChanged += OnSelectedIndexChangedHandler;
        }

        public void Initialise()
        {
            Text = @"Send Camera Message";


            // Formatting on: text that is no number (an emptied box) is not written, nor thrown.
            txtCameraId.DataBindings.Add("Text", _data, "CameraId", true, DataSourceUpdateMode.OnPropertyChanged);

            // The list is filled before SelectedItem is bound so that the bound MoveType can be
            // matched to one of its items.
            cboMoveType.DataSource = Enum.GetValues(typeof(CameraMoveSourceType));
            cboMoveType.DataBindings.Add("SelectedItem", _data, "MoveType", false, DataSourceUpdateMode.OnPropertyChanged);

            txtRelayId.DataBindings.Add("Text", _data, "RelayId", true, DataSourceUpdateMode.OnPropertyChanged);

            txtTrackId.DataBindings.Add("Text", _data, "TrackId", true, DataSourceUpdateMode.OnPropertyChanged);
            // The Track ID box is enabled only while CanEditTrackId is true.
            txtTrackId.DataBindings.Add("Enabled", _data, "CanEditTrackId", false, DataSourceUpdateMode.OnPropertyChanged);

            txtUniqueTrackId.DataBindings.Add("Text", _data, "UniqueTrackId", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void OnSelectedIndexChangedHandler(object sender, EventArgs e)
        {
            // With no ValueMember set, SelectedValue is the enum value itself, so the cast to
            // CameraMoveSourceType succeeds.
            _data.MoveType = ((CameraMoveSourceType)cboMoveType.SelectedValue);
        }

        public bool SendMessage()
        {
            // The && stops early, so when validation fails the view model's SendMessage is not
            // called.
            return ValidateData() && _data.SendMessage();
        }

        private bool ValidateData()
        {

            // True only when no errors are listed.
            return !ValidationErrors.Any();
        }
    }
}
