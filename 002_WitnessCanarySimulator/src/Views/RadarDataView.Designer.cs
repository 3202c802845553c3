using System.ComponentModel;
using System.Windows.Forms;

namespace Witness.Canary.Simulator.Views
{
    public partial class RadarDataView : UserControl
    {
        private IContainer components = null;

        // UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.gbxRadar = new System.Windows.Forms.GroupBox();
            this.gbxHealthAttributes = new System.Windows.Forms.GroupBox();
            this.lblRotation = new System.Windows.Forms.Label();
            this.txtRotation = new System.Windows.Forms.TextBox();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.txtTemperature = new System.Windows.Forms.TextBox();
            this.lblPackets = new System.Windows.Forms.Label();
            this.txtPacketRate = new System.Windows.Forms.TextBox();
            this.chkConnected = new System.Windows.Forms.CheckBox();
            this.lblInUse = new System.Windows.Forms.Label();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.lblAssetCode = new System.Windows.Forms.Label();
            this.txtAssetCode = new System.Windows.Forms.TextBox();
            this.lblObjectId = new System.Windows.Forms.Label();
            this.txtObjectId = new System.Windows.Forms.TextBox();
            this.lblConnected = new System.Windows.Forms.Label();
            this.gbxRadar.SuspendLayout();
            this.gbxHealthAttributes.SuspendLayout();
            this.SuspendLayout();
            this.gbxRadar.Controls.Add(this.gbxHealthAttributes);
            this.gbxRadar.Controls.Add(this.chkConnected);
            this.gbxRadar.Controls.Add(this.lblInUse);
            this.gbxRadar.Controls.Add(this.chkEnabled);
            this.gbxRadar.Controls.Add(this.lblAssetCode);
            this.gbxRadar.Controls.Add(this.txtAssetCode);
            this.gbxRadar.Controls.Add(this.lblObjectId);
            this.gbxRadar.Controls.Add(this.txtObjectId);
            this.gbxRadar.Controls.Add(this.lblConnected);
            this.gbxRadar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbxRadar.Location = new System.Drawing.Point(4, 5);
            this.gbxRadar.Name = "gbxRadar";
            this.gbxRadar.Size = new System.Drawing.Size(215, 232);
            this.gbxRadar.TabIndex = 12;
            this.gbxRadar.TabStop = false;
            this.gbxRadar.Text = "Radar Settings";
            this.gbxHealthAttributes.Controls.Add(this.lblRotation);
            this.gbxHealthAttributes.Controls.Add(this.txtRotation);
            this.gbxHealthAttributes.Controls.Add(this.lblTemperature);
            this.gbxHealthAttributes.Controls.Add(this.txtTemperature);
            this.gbxHealthAttributes.Controls.Add(this.lblPackets);
            this.gbxHealthAttributes.Controls.Add(this.txtPacketRate);
            this.gbxHealthAttributes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbxHealthAttributes.Location = new System.Drawing.Point(8, 120);
            this.gbxHealthAttributes.Name = "gbxHealthAttributes";
            this.gbxHealthAttributes.Size = new System.Drawing.Size(198, 106);
            this.gbxHealthAttributes.TabIndex = 28;
            this.gbxHealthAttributes.TabStop = false;
            this.gbxHealthAttributes.Text = "Radar Settings";
            this.lblRotation.AutoSize = true;
            this.lblRotation.Location = new System.Drawing.Point(41, 79);
            this.lblRotation.Name = "lblRotation";
            this.lblRotation.Size = new System.Drawing.Size(50, 13);
            this.lblRotation.TabIndex = 28;
            this.lblRotation.Text = "Rotation:";
            this.lblRotation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtRotation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRotation.Location = new System.Drawing.Point(97, 77);
            this.txtRotation.MaxLength = 25;
            this.txtRotation.Name = "txtRotation";
            this.txtRotation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRotation.Size = new System.Drawing.Size(71, 20);
            this.txtRotation.TabIndex = 27;
            this.txtRotation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Location = new System.Drawing.Point(21, 52);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(70, 13);
            this.lblTemperature.TabIndex = 26;
            this.lblTemperature.Text = "Temperature:";
            this.lblTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTemperature.Location = new System.Drawing.Point(97, 50);
            this.txtTemperature.MaxLength = 25;
            this.txtTemperature.Name = "txtTemperature";
            this.txtTemperature.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTemperature.Size = new System.Drawing.Size(71, 20);
            this.txtTemperature.TabIndex = 25;
            this.txtTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblPackets.AutoSize = true;
            this.lblPackets.Location = new System.Drawing.Point(21, 26);
            this.lblPackets.Name = "lblPackets";
            this.lblPackets.Size = new System.Drawing.Size(70, 13);
            this.lblPackets.TabIndex = 24;
            this.lblPackets.Text = "Packet Rate:";
            this.lblPackets.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtPacketRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPacketRate.Location = new System.Drawing.Point(97, 24);
            this.txtPacketRate.MaxLength = 25;
            this.txtPacketRate.Name = "txtPacketRate";
            this.txtPacketRate.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPacketRate.Size = new System.Drawing.Size(71, 20);
            this.txtPacketRate.TabIndex = 23;
            this.txtPacketRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chkConnected.AutoSize = true;
            this.chkConnected.Location = new System.Drawing.Point(90, 99);
            this.chkConnected.Name = "chkConnected";
            this.chkConnected.Size = new System.Drawing.Size(15, 14);
            this.chkConnected.TabIndex = 27;
            this.chkConnected.UseVisualStyleBackColor = true;
            this.lblInUse.AutoSize = true;
            this.lblInUse.Location = new System.Drawing.Point(42, 76);
            this.lblInUse.Name = "lblInUse";
            this.lblInUse.Size = new System.Drawing.Size(41, 13);
            this.lblInUse.TabIndex = 26;
            this.lblInUse.Text = "In Use:";
            this.lblInUse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new System.Drawing.Point(90, 76);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(15, 14);
            this.chkEnabled.TabIndex = 25;
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.lblAssetCode.AutoSize = true;
            this.lblAssetCode.Location = new System.Drawing.Point(45, 50);
            this.lblAssetCode.Name = "lblAssetCode";
            this.lblAssetCode.Size = new System.Drawing.Size(38, 13);
            this.lblAssetCode.TabIndex = 24;
            this.lblAssetCode.Text = "Name:";
            this.lblAssetCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtAssetCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAssetCode.Location = new System.Drawing.Point(89, 48);
            this.txtAssetCode.MaxLength = 25;
            this.txtAssetCode.Name = "txtAssetCode";
            this.txtAssetCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAssetCode.Size = new System.Drawing.Size(117, 20);
            this.txtAssetCode.TabIndex = 23;
            this.lblObjectId.AutoSize = true;
            this.lblObjectId.Location = new System.Drawing.Point(62, 24);
            this.lblObjectId.Name = "lblObjectId";
            this.lblObjectId.Size = new System.Drawing.Size(21, 13);
            this.lblObjectId.TabIndex = 22;
            this.lblObjectId.Text = "ID:";
            this.lblObjectId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtObjectId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtObjectId.Location = new System.Drawing.Point(89, 22);
            this.txtObjectId.Name = "txtObjectId";
            this.txtObjectId.ReadOnly = true;
            this.txtObjectId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtObjectId.Size = new System.Drawing.Size(71, 20);
            this.txtObjectId.TabIndex = 21;
            this.lblConnected.AutoSize = true;
            this.lblConnected.Location = new System.Drawing.Point(21, 99);
            this.lblConnected.Name = "lblConnected";
            this.lblConnected.Size = new System.Drawing.Size(62, 13);
            this.lblConnected.TabIndex = 11;
            this.lblConnected.Text = "Connected:";
            this.lblConnected.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxRadar);
            this.Name = "RadarDataView";
            this.Size = new System.Drawing.Size(227, 244);
            this.gbxRadar.ResumeLayout(false);
            this.gbxRadar.PerformLayout();
            this.gbxHealthAttributes.ResumeLayout(false);
            this.gbxHealthAttributes.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private GroupBox gbxRadar;
        private CheckBox chkConnected;
        private Label lblInUse;
        private CheckBox chkEnabled;
        private Label lblAssetCode;
        private TextBox txtAssetCode;
        private Label lblObjectId;
        private TextBox txtObjectId;
        private Label lblConnected;
        private GroupBox gbxHealthAttributes;
        private Label lblPackets;
        private TextBox txtPacketRate;
        private Label lblRotation;
        private TextBox txtRotation;
        private Label lblTemperature;
        private TextBox txtTemperature;
    }
}
