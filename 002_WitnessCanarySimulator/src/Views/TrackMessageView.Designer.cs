using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Witness.Canary.Simulator.Views
{
    partial class TrackMessageView
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
        {
            this.gbxTrackId = new System.Windows.Forms.GroupBox();
            this.btnClearTracks = new System.Windows.Forms.Button();
            this.cboRadar = new System.Windows.Forms.ComboBox();
            this.lblSensor = new System.Windows.Forms.Label();
            this.txtUniqueId = new System.Windows.Forms.TextBox();
            this.lblUniqueId = new System.Windows.Forms.Label();
            this.lblId = new System.Windows.Forms.Label();
            this.txtId = new System.Windows.Forms.TextBox();
            this.gbxTrackProperties = new System.Windows.Forms.GroupBox();
            this.lblCwName = new System.Windows.Forms.Label();
            this.txtCwName = new System.Windows.Forms.TextBox();
            this.lblLaneId = new System.Windows.Forms.Label();
            this.txtLaneId = new System.Windows.Forms.TextBox();
            this.txtSectionId = new System.Windows.Forms.TextBox();
            this.lblSectionId = new System.Windows.Forms.Label();
            this.lblClassificationUnits = new System.Windows.Forms.Label();
            this.lblProbability = new System.Windows.Forms.Label();
            this.txtProbability = new System.Windows.Forms.TextBox();
            this.lblClassification = new System.Windows.Forms.Label();
            this.cboClassification = new System.Windows.Forms.ComboBox();
            this.lblSizeAzUnits = new System.Windows.Forms.Label();
            this.lblSizeAzimuth = new System.Windows.Forms.Label();
            this.txtSizeAzimuth = new System.Windows.Forms.TextBox();
            this.lblSizeRangeUnits = new System.Windows.Forms.Label();
            this.lblSizeRaange = new System.Windows.Forms.Label();
            this.txtSizeRange = new System.Windows.Forms.TextBox();
            this.lblDirectionUnits = new System.Windows.Forms.Label();
            this.lblDirection = new System.Windows.Forms.Label();
            this.txtDirection = new System.Windows.Forms.TextBox();
            this.lblSpeedUnits = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSpeed = new System.Windows.Forms.TextBox();
            this.lblZ = new System.Windows.Forms.Label();
            this.txtTrackZ = new System.Windows.Forms.TextBox();
            this.lblY = new System.Windows.Forms.Label();
            this.txtTrackY = new System.Windows.Forms.TextBox();
            this.lblX = new System.Windows.Forms.Label();
            this.txtTrackX = new System.Windows.Forms.TextBox();
            this.gbxCoordOverride = new System.Windows.Forms.GroupBox();
            this.lblOverrideNotes = new System.Windows.Forms.Label();
            this.lblLong = new System.Windows.Forms.Label();
            this.txtLong = new System.Windows.Forms.TextBox();
            this.lblLat = new System.Windows.Forms.Label();
            this.txtLat = new System.Windows.Forms.TextBox();
            this.gbxTrackAlarms = new System.Windows.Forms.GroupBox();
            this.lsvAlarms = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.gdxCarriageway = new System.Windows.Forms.GroupBox();
            this.chkIsCwTrack = new System.Windows.Forms.CheckBox();
            this.lblIsCwTrack = new System.Windows.Forms.Label();
            this.gbxTrackId.SuspendLayout();
            this.gbxTrackProperties.SuspendLayout();
            this.gbxCoordOverride.SuspendLayout();
            this.gbxTrackAlarms.SuspendLayout();
            this.gdxCarriageway.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxTrackId
            // 
            this.gbxTrackId.Controls.Add(this.btnClearTracks);
            this.gbxTrackId.Controls.Add(this.cboRadar);
            this.gbxTrackId.Controls.Add(this.lblSensor);
            this.gbxTrackId.Controls.Add(this.txtUniqueId);
            this.gbxTrackId.Controls.Add(this.lblUniqueId);
            this.gbxTrackId.Controls.Add(this.lblId);
            this.gbxTrackId.Controls.Add(this.txtId);
            this.gbxTrackId.Location = new System.Drawing.Point(3, 3);
            this.gbxTrackId.Name = "gbxTrackId";
            this.gbxTrackId.Size = new System.Drawing.Size(449, 86);
            this.gbxTrackId.TabIndex = 0;
            this.gbxTrackId.TabStop = false;
            this.gbxTrackId.Text = "Track Identity";
            // 
            // btnClearTracks
            // 
            this.btnClearTracks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearTracks.Location = new System.Drawing.Point(332, 50);
            this.btnClearTracks.Name = "btnClearTracks";
            this.btnClearTracks.Size = new System.Drawing.Size(111, 21);
            this.btnClearTracks.TabIndex = 4;
            this.btnClearTracks.Text = "Clear Track Buffer";
            this.btnClearTracks.UseVisualStyleBackColor = true;
            this.btnClearTracks.Click += new System.EventHandler(this.btnClearTracks_Click);
            // 
            // cboRadar
            // 
            this.cboRadar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRadar.DropDownWidth = 141;
            this.cboRadar.FormattingEnabled = true;
            this.cboRadar.Location = new System.Drawing.Point(53, 50);
            this.cboRadar.Name = "cboRadar";
            this.cboRadar.Size = new System.Drawing.Size(121, 21);
            this.cboRadar.TabIndex = 9;
            // 
            // lblSensor
            // 
            this.lblSensor.AutoSize = true;
            this.lblSensor.Location = new System.Drawing.Point(6, 53);
            this.lblSensor.Name = "lblSensor";
            this.lblSensor.Size = new System.Drawing.Size(44, 13);
            this.lblSensor.TabIndex = 6;
            this.lblSensor.Text = "Sensor:";
            this.lblSensor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUniqueId
            // 
            this.txtUniqueId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUniqueId.Location = new System.Drawing.Point(183, 20);
            this.txtUniqueId.MaxLength = 5;
            this.txtUniqueId.Name = "txtUniqueId";
            this.txtUniqueId.ReadOnly = true;
            this.txtUniqueId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtUniqueId.Size = new System.Drawing.Size(260, 21);
            this.txtUniqueId.TabIndex = 5;
            this.txtUniqueId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUniqueId
            // 
            this.lblUniqueId.AutoSize = true;
            this.lblUniqueId.Location = new System.Drawing.Point(119, 22);
            this.lblUniqueId.Name = "lblUniqueId";
            this.lblUniqueId.Size = new System.Drawing.Size(58, 13);
            this.lblUniqueId.TabIndex = 4;
            this.lblUniqueId.Text = "Unique ID:";
            this.lblUniqueId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(28, 22);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(22, 13);
            this.lblId.TabIndex = 3;
            this.lblId.Text = "ID:";
            this.lblId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtId
            // 
            this.txtId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtId.Location = new System.Drawing.Point(53, 20);
            this.txtId.MaxLength = 5;
            this.txtId.Name = "txtId";
            this.txtId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtId.Size = new System.Drawing.Size(60, 21);
            this.txtId.TabIndex = 2;
            // 
            // gbxTrackProperties
            // 
            this.gbxTrackProperties.Controls.Add(this.lblClassificationUnits);
            this.gbxTrackProperties.Controls.Add(this.lblProbability);
            this.gbxTrackProperties.Controls.Add(this.txtProbability);
            this.gbxTrackProperties.Controls.Add(this.lblClassification);
            this.gbxTrackProperties.Controls.Add(this.cboClassification);
            this.gbxTrackProperties.Controls.Add(this.lblSizeAzUnits);
            this.gbxTrackProperties.Controls.Add(this.lblSizeAzimuth);
            this.gbxTrackProperties.Controls.Add(this.txtSizeAzimuth);
            this.gbxTrackProperties.Controls.Add(this.lblSizeRangeUnits);
            this.gbxTrackProperties.Controls.Add(this.lblSizeRaange);
            this.gbxTrackProperties.Controls.Add(this.txtSizeRange);
            this.gbxTrackProperties.Controls.Add(this.lblDirectionUnits);
            this.gbxTrackProperties.Controls.Add(this.lblDirection);
            this.gbxTrackProperties.Controls.Add(this.txtDirection);
            this.gbxTrackProperties.Controls.Add(this.lblSpeedUnits);
            this.gbxTrackProperties.Controls.Add(this.label1);
            this.gbxTrackProperties.Controls.Add(this.txtSpeed);
            this.gbxTrackProperties.Controls.Add(this.lblZ);
            this.gbxTrackProperties.Controls.Add(this.txtTrackZ);
            this.gbxTrackProperties.Controls.Add(this.lblY);
            this.gbxTrackProperties.Controls.Add(this.txtTrackY);
            this.gbxTrackProperties.Controls.Add(this.lblX);
            this.gbxTrackProperties.Controls.Add(this.txtTrackX);
            this.gbxTrackProperties.Location = new System.Drawing.Point(3, 95);
            this.gbxTrackProperties.Name = "gbxTrackProperties";
            this.gbxTrackProperties.Size = new System.Drawing.Size(449, 130);
            this.gbxTrackProperties.TabIndex = 1;
            this.gbxTrackProperties.TabStop = false;
            this.gbxTrackProperties.Text = "Track Properties";
            // 
            // lblCwName
            // 
            this.lblCwName.AutoSize = true;
            this.lblCwName.Location = new System.Drawing.Point(159, 20);
            this.lblCwName.Name = "lblCwName";
            this.lblCwName.Size = new System.Drawing.Size(102, 13);
            this.lblCwName.TabIndex = 32;
            this.lblCwName.Text = "Carriageway Name:";
            this.lblCwName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCwName
            // 
            this.txtCwName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCwName.Location = new System.Drawing.Point(262, 18);
            this.txtCwName.MaxLength = 50;
            this.txtCwName.Name = "txtCwName";
            this.txtCwName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCwName.Size = new System.Drawing.Size(121, 21);
            this.txtCwName.TabIndex = 31;
            // 
            // lblLaneId
            // 
            this.lblLaneId.AutoSize = true;
            this.lblLaneId.Location = new System.Drawing.Point(214, 47);
            this.lblLaneId.Name = "lblLaneId";
            this.lblLaneId.Size = new System.Drawing.Size(47, 13);
            this.lblLaneId.TabIndex = 30;
            this.lblLaneId.Text = "Lane Id:";
            this.lblLaneId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLaneId
            // 
            this.txtLaneId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLaneId.Location = new System.Drawing.Point(262, 45);
            this.txtLaneId.MaxLength = 5;
            this.txtLaneId.Name = "txtLaneId";
            this.txtLaneId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLaneId.Size = new System.Drawing.Size(119, 21);
            this.txtLaneId.TabIndex = 29;
            // 
            // txtSectionId
            // 
            this.txtSectionId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSectionId.Location = new System.Drawing.Point(85, 45);
            this.txtSectionId.MaxLength = 5;
            this.txtSectionId.Name = "txtSectionId";
            this.txtSectionId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSectionId.Size = new System.Drawing.Size(102, 21);
            this.txtSectionId.TabIndex = 28;
            // 
            // lblSectionId
            // 
            this.lblSectionId.AutoSize = true;
            this.lblSectionId.Location = new System.Drawing.Point(25, 47);
            this.lblSectionId.Name = "lblSectionId";
            this.lblSectionId.Size = new System.Drawing.Size(59, 13);
            this.lblSectionId.TabIndex = 27;
            this.lblSectionId.Text = "Section Id:";
            this.lblSectionId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblClassificationUnits
            // 
            this.lblClassificationUnits.AutoSize = true;
            this.lblClassificationUnits.Location = new System.Drawing.Point(353, 104);
            this.lblClassificationUnits.Name = "lblClassificationUnits";
            this.lblClassificationUnits.Size = new System.Drawing.Size(18, 13);
            this.lblClassificationUnits.TabIndex = 26;
            this.lblClassificationUnits.Text = "%";
            this.lblClassificationUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProbability
            // 
            this.lblProbability.AutoSize = true;
            this.lblProbability.Location = new System.Drawing.Point(230, 104);
            this.lblProbability.Name = "lblProbability";
            this.lblProbability.Size = new System.Drawing.Size(61, 13);
            this.lblProbability.TabIndex = 25;
            this.lblProbability.Text = "Probability:";
            this.lblProbability.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProbability
            // 
            this.txtProbability.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProbability.Location = new System.Drawing.Point(291, 102);
            this.txtProbability.MaxLength = 5;
            this.txtProbability.Name = "txtProbability";
            this.txtProbability.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProbability.Size = new System.Drawing.Size(60, 21);
            this.txtProbability.TabIndex = 24;
            // 
            // lblClassification
            // 
            this.lblClassification.AutoSize = true;
            this.lblClassification.Location = new System.Drawing.Point(11, 104);
            this.lblClassification.Name = "lblClassification";
            this.lblClassification.Size = new System.Drawing.Size(73, 13);
            this.lblClassification.TabIndex = 23;
            this.lblClassification.Text = "Classification:";
            this.lblClassification.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboClassification
            // 
            this.cboClassification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClassification.DropDownWidth = 141;
            this.cboClassification.FormattingEnabled = true;
            this.cboClassification.Location = new System.Drawing.Point(85, 101);
            this.cboClassification.Name = "cboClassification";
            this.cboClassification.Size = new System.Drawing.Size(102, 21);
            this.cboClassification.TabIndex = 22;
            // 
            // lblSizeAzUnits
            // 
            this.lblSizeAzUnits.AutoSize = true;
            this.lblSizeAzUnits.Location = new System.Drawing.Point(353, 76);
            this.lblSizeAzUnits.Name = "lblSizeAzUnits";
            this.lblSizeAzUnits.Size = new System.Drawing.Size(15, 13);
            this.lblSizeAzUnits.TabIndex = 21;
            this.lblSizeAzUnits.Text = "m";
            this.lblSizeAzUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSizeAzimuth
            // 
            this.lblSizeAzimuth.AutoSize = true;
            this.lblSizeAzimuth.Location = new System.Drawing.Point(209, 76);
            this.lblSizeAzimuth.Name = "lblSizeAzimuth";
            this.lblSizeAzimuth.Size = new System.Drawing.Size(82, 13);
            this.lblSizeAzimuth.TabIndex = 20;
            this.lblSizeAzimuth.Text = "Size in Azimuth:";
            this.lblSizeAzimuth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSizeAzimuth
            // 
            this.txtSizeAzimuth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSizeAzimuth.Location = new System.Drawing.Point(291, 74);
            this.txtSizeAzimuth.MaxLength = 5;
            this.txtSizeAzimuth.Name = "txtSizeAzimuth";
            this.txtSizeAzimuth.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSizeAzimuth.Size = new System.Drawing.Size(60, 21);
            this.txtSizeAzimuth.TabIndex = 19;
            // 
            // lblSizeRangeUnits
            // 
            this.lblSizeRangeUnits.AutoSize = true;
            this.lblSizeRangeUnits.Location = new System.Drawing.Point(147, 76);
            this.lblSizeRangeUnits.Name = "lblSizeRangeUnits";
            this.lblSizeRangeUnits.Size = new System.Drawing.Size(15, 13);
            this.lblSizeRangeUnits.TabIndex = 18;
            this.lblSizeRangeUnits.Text = "m";
            this.lblSizeRangeUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSizeRaange
            // 
            this.lblSizeRaange.AutoSize = true;
            this.lblSizeRaange.Location = new System.Drawing.Point(9, 76);
            this.lblSizeRaange.Name = "lblSizeRaange";
            this.lblSizeRaange.Size = new System.Drawing.Size(75, 13);
            this.lblSizeRaange.TabIndex = 17;
            this.lblSizeRaange.Text = "Size in Range:";
            this.lblSizeRaange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSizeRange
            // 
            this.txtSizeRange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSizeRange.Location = new System.Drawing.Point(85, 74);
            this.txtSizeRange.MaxLength = 5;
            this.txtSizeRange.Name = "txtSizeRange";
            this.txtSizeRange.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSizeRange.Size = new System.Drawing.Size(60, 21);
            this.txtSizeRange.TabIndex = 16;
            // 
            // lblDirectionUnits
            // 
            this.lblDirectionUnits.AutoSize = true;
            this.lblDirectionUnits.Location = new System.Drawing.Point(353, 49);
            this.lblDirectionUnits.Name = "lblDirectionUnits";
            this.lblDirectionUnits.Size = new System.Drawing.Size(30, 13);
            this.lblDirectionUnits.TabIndex = 15;
            this.lblDirectionUnits.Text = "degs";
            this.lblDirectionUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            this.lblDirection.Location = new System.Drawing.Point(238, 49);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(53, 13);
            this.lblDirection.TabIndex = 14;
            this.lblDirection.Text = "Direction:";
            this.lblDirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDirection
            // 
            this.txtDirection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDirection.Location = new System.Drawing.Point(291, 47);
            this.txtDirection.MaxLength = 5;
            this.txtDirection.Name = "txtDirection";
            this.txtDirection.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDirection.Size = new System.Drawing.Size(60, 21);
            this.txtDirection.TabIndex = 13;
            // 
            // lblSpeedUnits
            // 
            this.lblSpeedUnits.AutoSize = true;
            this.lblSpeedUnits.Location = new System.Drawing.Point(147, 49);
            this.lblSpeedUnits.Name = "lblSpeedUnits";
            this.lblSpeedUnits.Size = new System.Drawing.Size(24, 13);
            this.lblSpeedUnits.TabIndex = 12;
            this.lblSpeedUnits.Text = "m/s";
            this.lblSpeedUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Speed:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSpeed
            // 
            this.txtSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSpeed.Location = new System.Drawing.Point(85, 47);
            this.txtSpeed.MaxLength = 5;
            this.txtSpeed.Name = "txtSpeed";
            this.txtSpeed.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSpeed.Size = new System.Drawing.Size(60, 21);
            this.txtSpeed.TabIndex = 10;
            // 
            // lblZ
            // 
            this.lblZ.AutoSize = true;
            this.lblZ.Location = new System.Drawing.Point(274, 22);
            this.lblZ.Name = "lblZ";
            this.lblZ.Size = new System.Drawing.Size(17, 13);
            this.lblZ.TabIndex = 9;
            this.lblZ.Text = "Z:";
            this.lblZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTrackZ
            // 
            this.txtTrackZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTrackZ.Location = new System.Drawing.Point(291, 20);
            this.txtTrackZ.MaxLength = 5;
            this.txtTrackZ.Name = "txtTrackZ";
            this.txtTrackZ.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTrackZ.Size = new System.Drawing.Size(60, 21);
            this.txtTrackZ.TabIndex = 8;
            // 
            // lblY
            // 
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point(169, 22);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(17, 13);
            this.lblY.TabIndex = 7;
            this.lblY.Text = "Y:";
            this.lblY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTrackY
            // 
            this.txtTrackY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTrackY.Location = new System.Drawing.Point(189, 20);
            this.txtTrackY.MaxLength = 5;
            this.txtTrackY.Name = "txtTrackY";
            this.txtTrackY.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTrackY.Size = new System.Drawing.Size(60, 21);
            this.txtTrackY.TabIndex = 6;
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(67, 22);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(17, 13);
            this.lblX.TabIndex = 5;
            this.lblX.Text = "X:";
            this.lblX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTrackX
            // 
            this.txtTrackX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTrackX.Location = new System.Drawing.Point(85, 20);
            this.txtTrackX.MaxLength = 5;
            this.txtTrackX.Name = "txtTrackX";
            this.txtTrackX.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTrackX.Size = new System.Drawing.Size(60, 21);
            this.txtTrackX.TabIndex = 4;
            // 
            // gbxCoordOverride
            // 
            this.gbxCoordOverride.Controls.Add(this.lblOverrideNotes);
            this.gbxCoordOverride.Controls.Add(this.lblLong);
            this.gbxCoordOverride.Controls.Add(this.txtLong);
            this.gbxCoordOverride.Controls.Add(this.lblLat);
            this.gbxCoordOverride.Controls.Add(this.txtLat);
            this.gbxCoordOverride.Location = new System.Drawing.Point(3, 312);
            this.gbxCoordOverride.Name = "gbxCoordOverride";
            this.gbxCoordOverride.Size = new System.Drawing.Size(449, 111);
            this.gbxCoordOverride.TabIndex = 2;
            this.gbxCoordOverride.TabStop = false;
            this.gbxCoordOverride.Text = "Geo-Coordinates";
            // 
            // lblOverrideNotes
            // 
            this.lblOverrideNotes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOverrideNotes.Location = new System.Drawing.Point(34, 48);
            this.lblOverrideNotes.Name = "lblOverrideNotes";
            this.lblOverrideNotes.Size = new System.Drawing.Size(393, 56);
            this.lblOverrideNotes.TabIndex = 17;
            this.lblOverrideNotes.Text = "Note: All values are to be supplied in the Geodetic system NAD84 WGS84, Alaskan/Gr" +
                "eenland (spot the Yank! :P)";
            this.lblOverrideNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLong
            // 
            this.lblLong.AutoSize = true;
            this.lblLong.Location = new System.Drawing.Point(203, 22);
            this.lblLong.Name = "lblLong";
            this.lblLong.Size = new System.Drawing.Size(58, 13);
            this.lblLong.TabIndex = 16;
            this.lblLong.Text = "Longitude:";
            this.lblLong.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLong
            // 
            this.txtLong.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLong.Location = new System.Drawing.Point(262, 20);
            this.txtLong.MaxLength = 11;
            this.txtLong.Name = "txtLong";
            this.txtLong.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLong.Size = new System.Drawing.Size(119, 21);
            this.txtLong.TabIndex = 15;
            // 
            // lblLat
            // 
            this.lblLat.AutoSize = true;
            this.lblLat.Location = new System.Drawing.Point(34, 22);
            this.lblLat.Name = "lblLat";
            this.lblLat.Size = new System.Drawing.Size(50, 13);
            this.lblLat.TabIndex = 14;
            this.lblLat.Text = "Latitude:";
            this.lblLat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLat
            // 
            this.txtLat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLat.Location = new System.Drawing.Point(85, 20);
            this.txtLat.MaxLength = 11;
            this.txtLat.Name = "txtLat";
            this.txtLat.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLat.Size = new System.Drawing.Size(101, 21);
            this.txtLat.TabIndex = 13;
            // 
            // gbxTrackAlarms
            // 
            this.gbxTrackAlarms.Controls.Add(this.lsvAlarms);
            this.gbxTrackAlarms.Location = new System.Drawing.Point(3, 429);
            this.gbxTrackAlarms.Name = "gbxTrackAlarms";
            this.gbxTrackAlarms.Size = new System.Drawing.Size(449, 144);
            this.gbxTrackAlarms.TabIndex = 3;
            this.gbxTrackAlarms.TabStop = false;
            this.gbxTrackAlarms.Text = "Track Alarms";
            // 
            // lsvAlarms
            // 
            this.lsvAlarms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lsvAlarms.CheckBoxes = true;
            this.lsvAlarms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lsvAlarms.FullRowSelect = true;
            this.lsvAlarms.GridLines = true;
            this.lsvAlarms.HideSelection = false;
            this.lsvAlarms.Location = new System.Drawing.Point(6, 20);
            this.lsvAlarms.Name = "lsvAlarms";
            this.lsvAlarms.Size = new System.Drawing.Size(437, 118);
            this.lsvAlarms.TabIndex = 0;
            this.lsvAlarms.UseCompatibleStateImageBehavior = false;
            this.lsvAlarms.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ID";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 315;
            // 
            // gdxCarriageway
            // 
            this.gdxCarriageway.Controls.Add(this.lblIsCwTrack);
            this.gdxCarriageway.Controls.Add(this.chkIsCwTrack);
            this.gdxCarriageway.Controls.Add(this.lblSectionId);
            this.gdxCarriageway.Controls.Add(this.txtSectionId);
            this.gdxCarriageway.Controls.Add(this.lblLaneId);
            this.gdxCarriageway.Controls.Add(this.lblCwName);
            this.gdxCarriageway.Controls.Add(this.txtLaneId);
            this.gdxCarriageway.Controls.Add(this.txtCwName);
            this.gdxCarriageway.Location = new System.Drawing.Point(3, 231);
            this.gdxCarriageway.Name = "gdxCarriageway";
            this.gdxCarriageway.Size = new System.Drawing.Size(449, 75);
            this.gdxCarriageway.TabIndex = 18;
            this.gdxCarriageway.TabStop = false;
            this.gdxCarriageway.Text = "Carriageway Track";
            // 
            // chkIsCwTrack
            // 
            this.chkIsCwTrack.AutoSize = true;
            this.chkIsCwTrack.Location = new System.Drawing.Point(85, 20);
            this.chkIsCwTrack.Name = "chkIsCwTrack";
            this.chkIsCwTrack.Size = new System.Drawing.Size(15, 14);
            this.chkIsCwTrack.TabIndex = 33;
            this.chkIsCwTrack.UseVisualStyleBackColor = true;
            // 
            // lblIsCwTrack
            // 
            this.lblIsCwTrack.AutoSize = true;
            this.lblIsCwTrack.Location = new System.Drawing.Point(15, 21);
            this.lblIsCwTrack.Name = "lblIsCwTrack";
            this.lblIsCwTrack.Size = new System.Drawing.Size(69, 13);
            this.lblIsCwTrack.TabIndex = 34;
            this.lblIsCwTrack.Text = "Is CW Track:";
            this.lblIsCwTrack.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TrackMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdxCarriageway);
            this.Controls.Add(this.gbxTrackAlarms);
            this.Controls.Add(this.gbxCoordOverride);
            this.Controls.Add(this.gbxTrackProperties);
            this.Controls.Add(this.gbxTrackId);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TrackMessageView";
            this.Size = new System.Drawing.Size(460, 579);
            this.gbxTrackId.ResumeLayout(false);
            this.gbxTrackId.PerformLayout();
            this.gbxTrackProperties.ResumeLayout(false);
            this.gbxTrackProperties.PerformLayout();
            this.gbxCoordOverride.ResumeLayout(false);
            this.gbxCoordOverride.PerformLayout();
            this.gbxTrackAlarms.ResumeLayout(false);
            this.gdxCarriageway.ResumeLayout(false);
            this.gdxCarriageway.PerformLayout();
            this.ResumeLayout(false);

        }

        #region UI Variables
        
        private GroupBox gbxTrackId;
        private TextBox txtId;
        private Label lblId;
        private Label lblUniqueId;
        private Label lblSensor;
        private TextBox txtUniqueId;
        private ComboBox cboRadar;
        private GroupBox gbxTrackProperties;
        private Label lblDirectionUnits;
        private Label lblDirection;
        private TextBox txtDirection;
        private Label lblSpeedUnits;
        private Label label1;
        private TextBox txtSpeed;
        private Label lblZ;
        private TextBox txtTrackZ;
        private Label lblY;
        private TextBox txtTrackY;
        private Label lblX;
        private TextBox txtTrackX;
        private Label lblSizeAzUnits;
        private Label lblSizeAzimuth;
        private TextBox txtSizeAzimuth;
        private Label lblSizeRangeUnits;
        private Label lblSizeRaange;
        private TextBox txtSizeRange;
        private Label lblClassificationUnits;
        private Label lblProbability;
        private TextBox txtProbability;
        private Label lblClassification;
        private ComboBox cboClassification;
        private GroupBox gbxCoordOverride;
        private Label lblOverrideNotes;
        private Label lblLong;
        private TextBox txtLong;
        private Label lblLat;
        private TextBox txtLat;
        private GroupBox gbxTrackAlarms;
        private ListView lsvAlarms;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button btnClearTracks;
        private Label lblLaneId;
        private TextBox txtLaneId;
        private TextBox txtSectionId;
        private Label lblSectionId;
        private Label lblCwName;
        private TextBox txtCwName;
        private GroupBox gdxCarriageway;
        private Label lblIsCwTrack;
        private CheckBox chkIsCwTrack;
        #endregion
    }
}
