namespace Witness.Canary.Simulator.Views
{
    partial class AlarmMessageView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxAlarmDetails = new System.Windows.Forms.GroupBox();
            this.txtAlarmId = new System.Windows.Forms.TextBox();
            this.lblAlarmId = new System.Windows.Forms.Label();
            this.txtRelayId = new System.Windows.Forms.TextBox();
            this.lblRelayId = new System.Windows.Forms.Label();
            this.cboAlarmType = new System.Windows.Forms.ComboBox();
            this.cboPriority = new System.Windows.Forms.ComboBox();
            this.cboSeverity = new System.Windows.Forms.ComboBox();
            this.cboCategory = new System.Windows.Forms.ComboBox();
            this.lblAlarmType = new System.Windows.Forms.Label();
            this.lblCategory = new System.Windows.Forms.Label();
            this.txtRuleId = new System.Windows.Forms.TextBox();
            this.lblRuleId = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.lblSeverity = new System.Windows.Forms.Label();
            this.gbxDescription = new System.Windows.Forms.GroupBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.cboRadar = new System.Windows.Forms.ComboBox();
            this.lblSensor = new System.Windows.Forms.Label();
            this.gbxAlarmDetails.SuspendLayout();
            this.gbxDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxAlarmDetails
            // 
            this.gbxAlarmDetails.Controls.Add(this.cboRadar);
            this.gbxAlarmDetails.Controls.Add(this.lblSensor);
            this.gbxAlarmDetails.Controls.Add(this.txtAlarmId);
            this.gbxAlarmDetails.Controls.Add(this.lblAlarmId);
            this.gbxAlarmDetails.Controls.Add(this.txtRelayId);
            this.gbxAlarmDetails.Controls.Add(this.lblRelayId);
            this.gbxAlarmDetails.Controls.Add(this.cboAlarmType);
            this.gbxAlarmDetails.Controls.Add(this.cboPriority);
            this.gbxAlarmDetails.Controls.Add(this.cboSeverity);
            this.gbxAlarmDetails.Controls.Add(this.cboCategory);
            this.gbxAlarmDetails.Controls.Add(this.lblAlarmType);
            this.gbxAlarmDetails.Controls.Add(this.lblCategory);
            this.gbxAlarmDetails.Controls.Add(this.txtRuleId);
            this.gbxAlarmDetails.Controls.Add(this.lblRuleId);
            this.gbxAlarmDetails.Controls.Add(this.lblPriority);
            this.gbxAlarmDetails.Controls.Add(this.lblSeverity);
            this.gbxAlarmDetails.Location = new System.Drawing.Point(3, 3);
            this.gbxAlarmDetails.Name = "gbxAlarmDetails";
            this.gbxAlarmDetails.Size = new System.Drawing.Size(431, 122);
            this.gbxAlarmDetails.TabIndex = 0;
            this.gbxAlarmDetails.TabStop = false;
            this.gbxAlarmDetails.Text = "Alarm Details";
            // 
            // txtAlarmId
            // 
            this.txtAlarmId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAlarmId.Location = new System.Drawing.Point(82, 17);
            this.txtAlarmId.MaxLength = 7;
            this.txtAlarmId.Name = "txtAlarmId";
            this.txtAlarmId.ReadOnly = true;
            this.txtAlarmId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAlarmId.Size = new System.Drawing.Size(77, 21);
            this.txtAlarmId.TabIndex = 41;
            this.txtAlarmId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAlarmId
            // 
            this.lblAlarmId.AutoSize = true;
            this.lblAlarmId.Location = new System.Drawing.Point(24, 20);
            this.lblAlarmId.Name = "lblAlarmId";
            this.lblAlarmId.Size = new System.Drawing.Size(52, 13);
            this.lblAlarmId.TabIndex = 40;
            this.lblAlarmId.Text = "Alarm ID:";
            this.lblAlarmId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRelayId
            // 
            this.txtRelayId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRelayId.Location = new System.Drawing.Point(290, 95);
            this.txtRelayId.MaxLength = 7;
            this.txtRelayId.Name = "txtRelayId";
            this.txtRelayId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRelayId.Size = new System.Drawing.Size(77, 21);
            this.txtRelayId.TabIndex = 39;
            this.txtRelayId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRelayId
            // 
            this.lblRelayId.AutoSize = true;
            this.lblRelayId.Location = new System.Drawing.Point(232, 97);
            this.lblRelayId.Name = "lblRelayId";
            this.lblRelayId.Size = new System.Drawing.Size(52, 13);
            this.lblRelayId.TabIndex = 38;
            this.lblRelayId.Text = "Relay ID:";
            this.lblRelayId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboAlarmType
            // 
            this.cboAlarmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAlarmType.FormattingEnabled = true;
            this.cboAlarmType.Location = new System.Drawing.Point(290, 70);
            this.cboAlarmType.Name = "cboAlarmType";
            this.cboAlarmType.Size = new System.Drawing.Size(121, 21);
            this.cboAlarmType.TabIndex = 37;
            // 
            // cboPriority
            // 
            this.cboPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPriority.FormattingEnabled = true;
            this.cboPriority.Location = new System.Drawing.Point(82, 92);
            this.cboPriority.Name = "cboPriority";
            this.cboPriority.Size = new System.Drawing.Size(121, 21);
            this.cboPriority.TabIndex = 36;
            // 
            // cboSeverity
            // 
            this.cboSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeverity.FormattingEnabled = true;
            this.cboSeverity.Location = new System.Drawing.Point(82, 68);
            this.cboSeverity.Name = "cboSeverity";
            this.cboSeverity.Size = new System.Drawing.Size(121, 21);
            this.cboSeverity.TabIndex = 35;
            // 
            // cboCategory
            // 
            this.cboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCategory.FormattingEnabled = true;
            this.cboCategory.Location = new System.Drawing.Point(82, 43);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new System.Drawing.Size(121, 21);
            this.cboCategory.TabIndex = 34;
            // 
            // lblAlarmType
            // 
            this.lblAlarmType.AutoSize = true;
            this.lblAlarmType.Location = new System.Drawing.Point(219, 71);
            this.lblAlarmType.Name = "lblAlarmType";
            this.lblAlarmType.Size = new System.Drawing.Size(65, 13);
            this.lblAlarmType.TabIndex = 33;
            this.lblAlarmType.Text = "Alarm Type:";
            this.lblAlarmType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(20, 46);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(56, 13);
            this.lblCategory.TabIndex = 31;
            this.lblCategory.Text = "Category:";
            this.lblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRuleId
            // 
            this.txtRuleId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRuleId.Location = new System.Drawing.Point(290, 18);
            this.txtRuleId.MaxLength = 7;
            this.txtRuleId.Name = "txtRuleId";
            this.txtRuleId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRuleId.Size = new System.Drawing.Size(77, 21);
            this.txtRuleId.TabIndex = 30;
            this.txtRuleId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRuleId
            // 
            this.lblRuleId.AutoSize = true;
            this.lblRuleId.Location = new System.Drawing.Point(238, 20);
            this.lblRuleId.Name = "lblRuleId";
            this.lblRuleId.Size = new System.Drawing.Size(46, 13);
            this.lblRuleId.TabIndex = 29;
            this.lblRuleId.Text = "Rule ID:";
            this.lblRuleId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(31, 95);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(45, 13);
            this.lblPriority.TabIndex = 28;
            this.lblPriority.Text = "Priority:";
            this.lblPriority.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSeverity
            // 
            this.lblSeverity.AutoSize = true;
            this.lblSeverity.Location = new System.Drawing.Point(25, 71);
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.Size = new System.Drawing.Size(51, 13);
            this.lblSeverity.TabIndex = 27;
            this.lblSeverity.Text = "Severity:";
            this.lblSeverity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxDescription
            // 
            this.gbxDescription.Controls.Add(this.txtDescription);
            this.gbxDescription.Location = new System.Drawing.Point(3, 131);
            this.gbxDescription.Name = "gbxDescription";
            this.gbxDescription.Size = new System.Drawing.Size(431, 100);
            this.gbxDescription.TabIndex = 1;
            this.gbxDescription.TabStop = false;
            this.gbxDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription.Location = new System.Drawing.Point(6, 20);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(419, 74);
            this.txtDescription.TabIndex = 18;
            // 
            // cboRadar
            // 
            this.cboRadar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRadar.DropDownWidth = 141;
            this.cboRadar.FormattingEnabled = true;
            this.cboRadar.Location = new System.Drawing.Point(290, 43);
            this.cboRadar.Name = "cboRadar";
            this.cboRadar.Size = new System.Drawing.Size(121, 21);
            this.cboRadar.TabIndex = 55;
            // 
            // lblSensor
            // 
            this.lblSensor.AutoSize = true;
            this.lblSensor.Location = new System.Drawing.Point(240, 46);
            this.lblSensor.Name = "lblSensor";
            this.lblSensor.Size = new System.Drawing.Size(44, 13);
            this.lblSensor.TabIndex = 54;
            this.lblSensor.Text = "Sensor:";
            this.lblSensor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AlarmMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxDescription);
            this.Controls.Add(this.gbxAlarmDetails);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AlarmMessageView";
            this.Size = new System.Drawing.Size(442, 239);
            this.gbxAlarmDetails.ResumeLayout(false);
            this.gbxAlarmDetails.PerformLayout();
            this.gbxDescription.ResumeLayout(false);
            this.gbxDescription.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Gets or sets the gbx alarm details.
        /// </summary>
        /// <value>
        /// The gbx alarm details.
        /// </value>
        protected System.Windows.Forms.GroupBox gbxAlarmDetails;
        /// <summary>
        /// Gets or sets the lbl alarm type.
        /// </summary>
        /// <value>
        /// The lbl alarm type.
        /// </value>
        protected System.Windows.Forms.Label lblAlarmType;
        /// <summary>
        /// Gets or sets the lbl category.
        /// </summary>
        /// <value>
        /// The lbl category.
        /// </value>
        protected System.Windows.Forms.Label lblCategory;
        /// <summary>
        /// Gets or sets the text rule id.
        /// </summary>
        /// <value>
        /// The text rule id.
        /// </value>
        protected System.Windows.Forms.TextBox txtRuleId;
        /// <summary>
        /// Gets or sets the lbl rule id.
        /// </summary>
        /// <value>
        /// The lbl rule id.
        /// </value>
        protected System.Windows.Forms.Label lblRuleId;
        /// <summary>
        /// Gets or sets the lbl priority.
        /// </summary>
        /// <value>
        /// The lbl priority.
        /// </value>
        protected System.Windows.Forms.Label lblPriority;
        /// <summary>
        /// Gets or sets the lbl severity.
        /// </summary>
        /// <value>
        /// The lbl severity.
        /// </value>
        protected System.Windows.Forms.Label lblSeverity;
        /// <summary>
        /// Gets or sets the CBO priority.
        /// </summary>
        /// <value>
        /// The CBO priority.
        /// </value>
        protected System.Windows.Forms.ComboBox cboPriority;
        /// <summary>
        /// Gets or sets the CBO severity.
        /// </summary>
        /// <value>
        /// The CBO severity.
        /// </value>
        protected System.Windows.Forms.ComboBox cboSeverity;
        /// <summary>
        /// Gets or sets the CBO category.
        /// </summary>
        /// <value>
        /// The CBO category.
        /// </value>
        protected System.Windows.Forms.ComboBox cboCategory;
        /// <summary>
        /// Gets or sets the cbo alarm type.
        /// </summary>
        /// <value>
        /// The cbo alarm type.
        /// </value>
        protected System.Windows.Forms.ComboBox cboAlarmType;
        /// <summary>
        /// Gets or sets the GBX description.
        /// </summary>
        /// <value>
        /// The GBX description.
        /// </value>
        protected System.Windows.Forms.GroupBox gbxDescription;
        /// <summary>
        /// Gets or sets the text description.
        /// </summary>
        /// <value>
        /// The text description.
        /// </value>
        protected System.Windows.Forms.TextBox txtDescription;
        /// <summary>
        /// Gets or sets the text relay id.
        /// </summary>
        /// <value>
        /// The text relay id.
        /// </value>
        protected System.Windows.Forms.TextBox txtRelayId;
        /// <summary>
        /// Gets or sets the label relay id.
        /// </summary>
        /// <value>
        /// The label relay id.
        /// </value>
        protected System.Windows.Forms.Label lblRelayId;
        /// <summary>
        /// Gets or sets the text alarm id.
        /// </summary>
        /// <value>
        /// The text alarm id.
        /// </value>
        protected System.Windows.Forms.TextBox txtAlarmId;
        /// <summary>
        /// Gets or sets the label alarm id.
        /// </summary>
        /// <value>
        /// The label alarm id.
        /// </value>
        protected System.Windows.Forms.Label lblAlarmId;
        /// <summary>
        /// Gets or sets the CBO radar.
        /// </summary>
        /// <value>
        /// The CBO radar.
        /// </value>
        protected System.Windows.Forms.ComboBox cboRadar;
        /// <summary>
        /// Gets or sets the lbl sensor.
        /// </summary>
        /// <value>
        /// The lbl sensor.
        /// </value>
        protected System.Windows.Forms.Label lblSensor;
    }
}
