namespace Witness.Canary.Simulator.Views
{
    partial class HighwayAlarmMessageView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Gets the highway data.
        /// </summary>
        /// <value>
        /// The highway data.
        /// </value>
        private Witness.Canary.Simulator.Interfaces.IHighwayAlarmMessageViewModel HighwayData
        {
            get { return this.Data as Interfaces.IHighwayAlarmMessageViewModel; }
        }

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
            this.gbxHighwayDetails = new System.Windows.Forms.GroupBox();
            this.lblCwName = new System.Windows.Forms.Label();
            this.txtCwName = new System.Windows.Forms.TextBox();
            this.cboClassification = new System.Windows.Forms.ComboBox();
            this.lblClassification = new System.Windows.Forms.Label();
            this.lblSizeAzUnits = new System.Windows.Forms.Label();
            this.txtDistanceFromOrigin = new System.Windows.Forms.TextBox();
            this.lblDistanceFromOrigin = new System.Windows.Forms.Label();
            this.txtLaneId = new System.Windows.Forms.TextBox();
            this.lblLaneId = new System.Windows.Forms.Label();
            this.txtSectionId = new System.Windows.Forms.TextBox();
            this.lblSectionId = new System.Windows.Forms.Label();
            this.txtCarriagewayId = new System.Windows.Forms.TextBox();
            this.lblCarriagewayId = new System.Windows.Forms.Label();
            this.cboSubType = new System.Windows.Forms.ComboBox();
            this.lblSubType = new System.Windows.Forms.Label();
            this.gbxLocation = new System.Windows.Forms.GroupBox();
            this.lblOverrideNotes = new System.Windows.Forms.Label();
            this.txtLongitude = new System.Windows.Forms.TextBox();
            this.txtLatitude = new System.Windows.Forms.TextBox();
            this.lblLongitude = new System.Windows.Forms.Label();
            this.lblLatitude = new System.Windows.Forms.Label();
            this.gbxAlarmDetails.SuspendLayout();
            this.gbxDescription.SuspendLayout();
            this.gbxHighwayDetails.SuspendLayout();
            this.gbxLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxHighwayDetails
            // 
            this.gbxHighwayDetails.Controls.Add(this.lblCwName);
            this.gbxHighwayDetails.Controls.Add(this.txtCwName);
            this.gbxHighwayDetails.Controls.Add(this.cboClassification);
            this.gbxHighwayDetails.Controls.Add(this.lblClassification);
            this.gbxHighwayDetails.Controls.Add(this.lblSizeAzUnits);
            this.gbxHighwayDetails.Controls.Add(this.txtDistanceFromOrigin);
            this.gbxHighwayDetails.Controls.Add(this.lblDistanceFromOrigin);
            this.gbxHighwayDetails.Controls.Add(this.txtLaneId);
            this.gbxHighwayDetails.Controls.Add(this.lblLaneId);
            this.gbxHighwayDetails.Controls.Add(this.txtSectionId);
            this.gbxHighwayDetails.Controls.Add(this.lblSectionId);
            this.gbxHighwayDetails.Controls.Add(this.txtCarriagewayId);
            this.gbxHighwayDetails.Controls.Add(this.lblCarriagewayId);
            this.gbxHighwayDetails.Controls.Add(this.cboSubType);
            this.gbxHighwayDetails.Controls.Add(this.lblSubType);
            this.gbxHighwayDetails.Location = new System.Drawing.Point(3, 331);
            this.gbxHighwayDetails.Name = "gbxHighwayDetails";
            this.gbxHighwayDetails.Size = new System.Drawing.Size(431, 134);
            this.gbxHighwayDetails.TabIndex = 2;
            this.gbxHighwayDetails.TabStop = false;
            this.gbxHighwayDetails.Text = "Highway Details";
            // 
            // lblCwName
            // 
            this.lblCwName.AutoSize = true;
            this.lblCwName.Location = new System.Drawing.Point(21, 103);
            this.lblCwName.Name = "lblCwName";
            this.lblCwName.Size = new System.Drawing.Size(58, 13);
            this.lblCwName.TabIndex = 57;
            this.lblCwName.Text = "CW Name:";
            this.lblCwName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCwName
            // 
            this.txtCwName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCwName.Location = new System.Drawing.Point(82, 101);
            this.txtCwName.MaxLength = 7;
            this.txtCwName.Name = "txtCwName";
            this.txtCwName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCwName.Size = new System.Drawing.Size(299, 21);
            this.txtCwName.TabIndex = 56;
            this.txtCwName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboClassification
            // 
            this.cboClassification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClassification.FormattingEnabled = true;
            this.cboClassification.Location = new System.Drawing.Point(82, 20);
            this.cboClassification.Name = "cboClassification";
            this.cboClassification.Size = new System.Drawing.Size(121, 21);
            this.cboClassification.TabIndex = 55;
            // 
            // lblClassification
            // 
            this.lblClassification.AutoSize = true;
            this.lblClassification.Location = new System.Drawing.Point(6, 23);
            this.lblClassification.Name = "lblClassification";
            this.lblClassification.Size = new System.Drawing.Size(73, 13);
            this.lblClassification.TabIndex = 54;
            this.lblClassification.Text = "Classification:";
            this.lblClassification.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSizeAzUnits
            // 
            this.lblSizeAzUnits.AutoSize = true;
            this.lblSizeAzUnits.Location = new System.Drawing.Point(384, 78);
            this.lblSizeAzUnits.Name = "lblSizeAzUnits";
            this.lblSizeAzUnits.Size = new System.Drawing.Size(15, 13);
            this.lblSizeAzUnits.TabIndex = 53;
            this.lblSizeAzUnits.Text = "m";
            this.lblSizeAzUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDistanceFromOrigin
            // 
            this.txtDistanceFromOrigin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDistanceFromOrigin.Location = new System.Drawing.Point(304, 74);
            this.txtDistanceFromOrigin.MaxLength = 5;
            this.txtDistanceFromOrigin.Name = "txtDistanceFromOrigin";
            this.txtDistanceFromOrigin.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDistanceFromOrigin.Size = new System.Drawing.Size(78, 21);
            this.txtDistanceFromOrigin.TabIndex = 49;
            this.txtDistanceFromOrigin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDistanceFromOrigin
            // 
            this.lblDistanceFromOrigin.AutoSize = true;
            this.lblDistanceFromOrigin.Location = new System.Drawing.Point(190, 78);
            this.lblDistanceFromOrigin.Name = "lblDistanceFromOrigin";
            this.lblDistanceFromOrigin.Size = new System.Drawing.Size(108, 13);
            this.lblDistanceFromOrigin.TabIndex = 47;
            this.lblDistanceFromOrigin.Text = "Distance from Origin:";
            this.lblDistanceFromOrigin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLaneId
            // 
            this.txtLaneId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLaneId.Location = new System.Drawing.Point(82, 74);
            this.txtLaneId.MaxLength = 7;
            this.txtLaneId.Name = "txtLaneId";
            this.txtLaneId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLaneId.Size = new System.Drawing.Size(77, 21);
            this.txtLaneId.TabIndex = 46;
            this.txtLaneId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLaneId
            // 
            this.lblLaneId.AutoSize = true;
            this.lblLaneId.Location = new System.Drawing.Point(31, 76);
            this.lblLaneId.Name = "lblLaneId";
            this.lblLaneId.Size = new System.Drawing.Size(48, 13);
            this.lblLaneId.TabIndex = 45;
            this.lblLaneId.Text = "Lane ID:";
            this.lblLaneId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSectionId
            // 
            this.txtSectionId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSectionId.Location = new System.Drawing.Point(304, 47);
            this.txtSectionId.MaxLength = 7;
            this.txtSectionId.Name = "txtSectionId";
            this.txtSectionId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSectionId.Size = new System.Drawing.Size(77, 21);
            this.txtSectionId.TabIndex = 44;
            this.txtSectionId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSectionId
            // 
            this.lblSectionId.AutoSize = true;
            this.lblSectionId.Location = new System.Drawing.Point(238, 49);
            this.lblSectionId.Name = "lblSectionId";
            this.lblSectionId.Size = new System.Drawing.Size(60, 13);
            this.lblSectionId.TabIndex = 43;
            this.lblSectionId.Text = "Section ID:";
            this.lblSectionId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCarriagewayId
            // 
            this.txtCarriagewayId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCarriagewayId.Location = new System.Drawing.Point(304, 21);
            this.txtCarriagewayId.MaxLength = 7;
            this.txtCarriagewayId.Name = "txtCarriagewayId";
            this.txtCarriagewayId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCarriagewayId.Size = new System.Drawing.Size(77, 21);
            this.txtCarriagewayId.TabIndex = 42;
            this.txtCarriagewayId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCarriagewayId
            // 
            this.lblCarriagewayId.AutoSize = true;
            this.lblCarriagewayId.Location = new System.Drawing.Point(212, 23);
            this.lblCarriagewayId.Name = "lblCarriagewayId";
            this.lblCarriagewayId.Size = new System.Drawing.Size(86, 13);
            this.lblCarriagewayId.TabIndex = 41;
            this.lblCarriagewayId.Text = "Carriageway ID:";
            this.lblCarriagewayId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboSubType
            // 
            this.cboSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSubType.FormattingEnabled = true;
            this.cboSubType.Location = new System.Drawing.Point(82, 47);
            this.cboSubType.Name = "cboSubType";
            this.cboSubType.Size = new System.Drawing.Size(121, 21);
            this.cboSubType.TabIndex = 40;
            // 
            // lblSubType
            // 
            this.lblSubType.AutoSize = true;
            this.lblSubType.Location = new System.Drawing.Point(23, 50);
            this.lblSubType.Name = "lblSubType";
            this.lblSubType.Size = new System.Drawing.Size(56, 13);
            this.lblSubType.TabIndex = 39;
            this.lblSubType.Text = "Sub Type:";
            this.lblSubType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxLocation
            // 
            this.gbxLocation.Controls.Add(this.lblOverrideNotes);
            this.gbxLocation.Controls.Add(this.txtLongitude);
            this.gbxLocation.Controls.Add(this.txtLatitude);
            this.gbxLocation.Controls.Add(this.lblLongitude);
            this.gbxLocation.Controls.Add(this.lblLatitude);
            this.gbxLocation.Location = new System.Drawing.Point(3, 237);
            this.gbxLocation.Name = "gbxLocation";
            this.gbxLocation.Size = new System.Drawing.Size(431, 88);
            this.gbxLocation.TabIndex = 3;
            this.gbxLocation.TabStop = false;
            this.gbxLocation.Text = "Location";
            // 
            // lblOverrideNotes
            // 
            this.lblOverrideNotes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOverrideNotes.Location = new System.Drawing.Point(22, 40);
            this.lblOverrideNotes.Name = "lblOverrideNotes";
            this.lblOverrideNotes.Size = new System.Drawing.Size(393, 44);
            this.lblOverrideNotes.TabIndex = 57;
            this.lblOverrideNotes.Text = "These Latitude and Longitude coordinates are generic fields into which you can ent" +
    "er any form of real world X, Y coordinates. They will appear in the output proto" +
    "col as entered here.";
            this.lblOverrideNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLongitude
            // 
            this.txtLongitude.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLongitude.Location = new System.Drawing.Point(304, 18);
            this.txtLongitude.MaxLength = 11;
            this.txtLongitude.Name = "txtLongitude";
            this.txtLongitude.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLongitude.Size = new System.Drawing.Size(109, 21);
            this.txtLongitude.TabIndex = 56;
            this.txtLongitude.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLatitude
            // 
            this.txtLatitude.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLatitude.Location = new System.Drawing.Point(78, 18);
            this.txtLatitude.MaxLength = 11;
            this.txtLatitude.Name = "txtLatitude";
            this.txtLatitude.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLatitude.Size = new System.Drawing.Size(109, 21);
            this.txtLatitude.TabIndex = 55;
            this.txtLatitude.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLongitude
            // 
            this.lblLongitude.AutoSize = true;
            this.lblLongitude.Location = new System.Drawing.Point(240, 20);
            this.lblLongitude.Name = "lblLongitude";
            this.lblLongitude.Size = new System.Drawing.Size(58, 13);
            this.lblLongitude.TabIndex = 54;
            this.lblLongitude.Text = "Longitude:";
            this.lblLongitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLatitude
            // 
            this.lblLatitude.AutoSize = true;
            this.lblLatitude.Location = new System.Drawing.Point(22, 20);
            this.lblLatitude.Name = "lblLatitude";
            this.lblLatitude.Size = new System.Drawing.Size(50, 13);
            this.lblLatitude.TabIndex = 53;
            this.lblLatitude.Text = "Latitude:";
            this.lblLatitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HighwayAlarmMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxLocation);
            this.Controls.Add(this.gbxHighwayDetails);
            this.Name = "HighwayAlarmMessageView";
            this.Size = new System.Drawing.Size(442, 476);
            this.Controls.SetChildIndex(this.gbxAlarmDetails, 0);
            this.Controls.SetChildIndex(this.gbxDescription, 0);
            this.Controls.SetChildIndex(this.gbxHighwayDetails, 0);
            this.Controls.SetChildIndex(this.gbxLocation, 0);
            this.gbxAlarmDetails.ResumeLayout(false);
            this.gbxAlarmDetails.PerformLayout();
            this.gbxDescription.ResumeLayout(false);
            this.gbxDescription.PerformLayout();
            this.gbxHighwayDetails.ResumeLayout(false);
            this.gbxHighwayDetails.PerformLayout();
            this.gbxLocation.ResumeLayout(false);
            this.gbxLocation.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.ComboBox cboSubType;
        protected System.Windows.Forms.Label lblSubType;
        private System.Windows.Forms.TextBox txtLaneId;
        private System.Windows.Forms.Label lblLaneId;
        private System.Windows.Forms.TextBox txtSectionId;
        private System.Windows.Forms.Label lblSectionId;
        private System.Windows.Forms.TextBox txtCarriagewayId;
        private System.Windows.Forms.Label lblCarriagewayId;
        private System.Windows.Forms.TextBox txtDistanceFromOrigin;
        private System.Windows.Forms.Label lblDistanceFromOrigin;
        private System.Windows.Forms.Label lblSizeAzUnits;
        protected System.Windows.Forms.GroupBox gbxLocation;
        protected System.Windows.Forms.TextBox txtLongitude;
        protected System.Windows.Forms.TextBox txtLatitude;
        protected System.Windows.Forms.Label lblLongitude;
        protected System.Windows.Forms.Label lblLatitude;
        protected System.Windows.Forms.ComboBox cboClassification;
        protected System.Windows.Forms.Label lblClassification;
        private System.Windows.Forms.Label lblOverrideNotes;
        private System.Windows.Forms.GroupBox gbxHighwayDetails;
        private System.Windows.Forms.Label lblCwName;
        private System.Windows.Forms.TextBox txtCwName;
    }
}
