/*
 * Extends the alarm message view with a health source and a health type, each picked from an enum,
 * bound to the view model and shown only while IsHealthCategory is true. Initialise runs the base
 * bindings first and then adds these controls. Validation adds one rule to the base checks, and
 * both write to the same ValidationErrors list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Views
{
    public partial class HealthAlarmMessageView : AlarmMessageView
    {
        private IHealthAlarmMessageViewModel HealthAlarmData
        {
            // Yields null when Data is not an IHealthAlarmMessageViewModel.
            get { return (Data as IHealthAlarmMessageViewModel); }
        }

        public HealthAlarmMessageView(IAlarmMessageViewModel data)
            : base(data)
        {
            InitializeComponent();
        }

        public override void Initialise()
        {
            // The base bindings are set up first, and the health controls are added after them.
            base.Initialise();

            lblHealthSource.DataBindings.Add("Visible", HealthAlarmData, "IsHealthCategory", false, DataSourceUpdateMode.OnPropertyChanged);
            cboHealthSource.DataSource = Enum.GetValues(typeof(ModuleInfoType));
            cboHealthSource.DataBindings.Add("Visible", HealthAlarmData, "IsHealthCategory", false, DataSourceUpdateMode.OnPropertyChanged);
            cboHealthSource.DataBindings.Add("SelectedItem", HealthAlarmData, "HealthSource", false, DataSourceUpdateMode.OnPropertyChanged);

            lblHealthType.DataBindings.Add("Visible", HealthAlarmData, "IsHealthCategory", false, DataSourceUpdateMode.OnPropertyChanged);
            cboHealthType.DataSource = Enum.GetValues(typeof(HealthType));
            cboHealthType.DataBindings.Add("Visible", HealthAlarmData, "IsHealthCategory", false, DataSourceUpdateMode.OnPropertyChanged);
            cboHealthType.DataBindings.Add("SelectedItem", HealthAlarmData, "HealthType", false, DataSourceUpdateMode.OnPropertyChanged);

            // The category list stays disabled, so the user cannot change the category in this
            // view.
            cboCategory.Enabled = false;
        }

        protected override bool ValidateData()
        {
            // The base result is not used here, because its errors stay in ValidationErrors and
            // are counted at the end.
            base.ValidateData();

            // For example, SensorId 0 with source Radar adds this error and the method returns
            // false, while SensorId 5 or any other source adds nothing.
            if (Data.SensorId <= 0 && HealthAlarmData.HealthSource == ModuleInfoType.Radar)
            {
                ValidationErrors.Add("You must select a sensor when your health source is 'Radar'.");
            }

            return !ValidationErrors.Any();
        }

    }
}
