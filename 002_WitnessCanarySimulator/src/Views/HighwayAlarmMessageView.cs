/*
 * Adds highway-specific fields to the alarm message editor. Initialise runs the base setup,
 * disables the category picker, fills the sub-type and classification lists from enums, then binds
 * each highway control to the view model seen through HighwayData. ValidateData adds a sensor
 * check to the base checks.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Views
{
    public partial class HighwayAlarmMessageView : AlarmMessageView
    {
        public HighwayAlarmMessageView(IAlarmMessageViewModel data)
            : base(data)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            cboCategory.Enabled = false;
            // The lists are filled before the SelectedItem bindings below, so the bound values
            // have items to match.
            cboSubType.DataSource = Enum.GetValues(typeof(RuleSubType));
            cboClassification.DataSource = Enum.GetValues(typeof(ClassificationTypes));

            cboClassification.DataBindings.Add("SelectedItem", HighwayData, "Classification", true, DataSourceUpdateMode.OnPropertyChanged);
            // The sub-type list is editable only while the view model's IsNotPerson is true.
            cboSubType.DataBindings.Add("Enabled", HighwayData, "IsNotPerson", false, DataSourceUpdateMode.OnPropertyChanged);
            cboSubType.DataBindings.Add("SelectedItem", HighwayData, "SubType", false, DataSourceUpdateMode.OnPropertyChanged);

            txtSectionId.DataBindings.Add("Text", HighwayData, "SectionId");
            txtLaneId.DataBindings.Add("Text", HighwayData, "LaneId");
            txtCarriagewayId.DataBindings.Add("Text", HighwayData, "CarriagewayId");
            txtDistanceFromOrigin.DataBindings.Add("Text", HighwayData, "DistanceFromOrigin");

            txtLatitude.DataBindings.Add("Text", HighwayData, "Latitude");
            txtLongitude.DataBindings.Add("Text", HighwayData, "Longitude");

            txtCwName.DataBindings.Add("Text", HighwayData, "CarriagewayName");
        }

        protected override bool ValidateData()
        {
            // The base return value is discarded; the result is decided only by whether
            // ValidationErrors holds any entry afterwards.
            base.ValidateData();

            // A SensorId of zero or less counts as no sensor selected.
            if (Data.SensorId <= 0)
            {
                ValidationErrors.Add("You must select a sensor for a highways alarm.");
            }

            return !ValidationErrors.Any();
        }
    }
}
