using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Views
{
    /// <summary>
    /// Defines a view for BDU alarms
    /// </summary>
    public partial class AlarmMessageView : UserControl, IMessageControl
    {
        /// <summary>
        /// Set while Initialise is binding the controls, so that the category handler ignores the
        /// selection changes that filling cboCategory raises.
        /// </summary>
        private bool _initialising;   
        /// <summary>
        /// Gets the validation errors.
        /// </summary>
        /// <value>
        /// The validation errors.
        /// </value>
        public List<string> ValidationErrors { get; private set; }
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        protected readonly IAlarmMessageViewModel Data;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmMessageView"/> class.
        /// </summary>
        private AlarmMessageView()
        {
            InitializeComponent();
            ValidationErrors = new List<string>();
            // The handler is attached before Initialise sets the DataSource, which is why it has
            // to check _initialising.
            cboCategory.SelectedIndexChanged += OnCategorySelectedIndexChangedHandler;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmMessageView"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public AlarmMessageView(IAlarmMessageViewModel data): this()
        {
            // The designer-only constructor is private, so every view has a view model. Bindings
            // are made later in Initialise, not here.
            Data = data;            
        }

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public virtual void Initialise()
        {
            // Initialise must be called once after construction; calling it again adds duplicate
            // bindings and Windows Forms rejects a second binding on the same property.
            _initialising = true;

            Text = "Send Alarm Message";

            txtAlarmId.DataBindings.Add("Text", Data, "AlarmId", false, DataSourceUpdateMode.OnPropertyChanged);

            cboCategory.DataSource = Enum.GetValues(typeof(AlarmSourceType));
            // This binding and the number boxes' turn formatting on, so text that is no number (an
            // emptied box) is not written, nor thrown; the others pass false.
            cboCategory.DataBindings.Add("SelectedItem", Data, "Category", true, DataSourceUpdateMode.OnPropertyChanged);

            cboSeverity.DataSource = Enum.GetValues(typeof(ThreatTypes));
            cboSeverity.DataBindings.Add("SelectedItem", Data, "Severity", false, DataSourceUpdateMode.OnPropertyChanged);

            cboPriority.DataSource = Enum.GetValues(typeof(AlarmPriority));
            cboPriority.DataBindings.Add("SelectedItem", Data, "Priority", false, DataSourceUpdateMode.OnPropertyChanged);

            lblRuleId.DataBindings.Add("Visible", Data, "IsRuleCategory", false, DataSourceUpdateMode.OnPropertyChanged);
            txtRuleId.DataBindings.Add("Text", Data, "RuleId", true, DataSourceUpdateMode.OnPropertyChanged);
            txtRuleId.DataBindings.Add("Visible", Data, "IsRuleCategory", false, DataSourceUpdateMode.OnPropertyChanged);

            lblRelayId.DataBindings.Add("Visible", Data, "IsRuleCategory", false, DataSourceUpdateMode.OnPropertyChanged);
            txtRelayId.DataBindings.Add("Text", Data, "RelayId", true, DataSourceUpdateMode.OnPropertyChanged);
            txtRelayId.DataBindings.Add("Visible", Data, "IsRuleCategory", false, DataSourceUpdateMode.OnPropertyChanged);

            lblAlarmType.DataBindings.Add("Visible", Data, "IsRuleCategory", false, DataSourceUpdateMode.OnPropertyChanged);
            cboAlarmType.DataSource = Enum.GetValues(typeof(AlarmType));
            cboAlarmType.DataBindings.Add("Visible", Data, "IsRuleCategory", false, DataSourceUpdateMode.OnPropertyChanged);
            cboAlarmType.DataBindings.Add("SelectedItem", Data, "AlarmType", false, DataSourceUpdateMode.OnPropertyChanged);

            // Only sensors that are both connected and enabled can be picked. The list is a
            // snapshot taken now, so sensors that connect later do not appear until the view is
            // built again.
            var sensors = Data.Sensors.Where(s => s.IsConnected && s.Enabled).Select(t => new {t.ObjectId, t.AssetCode});
            cboRadar.DisplayMember = "AssetCode";
            cboRadar.ValueMember = "ObjectId";
            cboRadar.DataSource = sensors.ToArray();
            cboRadar.DataBindings.Add("SelectedValue", Data, "SensorId");

            txtDescription.DataBindings.Add("Text", Data, "Description");

            _initialising = false;
        }

        /// <summary>
        /// Called when the category selected index has changed.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">The arguments.</param>
        void OnCategorySelectedIndexChangedHandler(object sender, EventArgs e)
        {
            if (_initialising) return;
            // The category is also pushed to the view model directly, as well as through the
            // SelectedItem binding, so the change reaches it as soon as the selection moves rather
            // than only when the binding writes back.
            Data.Category = (AlarmSourceType)cboCategory.SelectedValue;
        }

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <returns></returns>
        public virtual bool SendMessage()
        {
            // Validation runs first, and nothing is sent if it fails because && stops there. The
            // errors are left in ValidationErrors for the caller to show.
            return ValidateData() && Data.SendAlarm();
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns></returns>
        protected virtual bool ValidateData()
        {
            // The list is cleared on each call, so it only ever holds the errors from the latest
            // validation.
            ValidationErrors.Clear();

            if (string.IsNullOrEmpty(txtDescription.Text)) 
                ValidationErrors.Add("Alarm description is mandatory.");

            // The rule id is checked only when the category shows the rule fields; for other
            // categories it may be zero or negative.
            if (Data.IsRuleCategory && Data.RuleId < 1)
                ValidationErrors.Add("Rule Id must be > 0.");
            
            return !ValidationErrors.Any();
        }
    }
}
