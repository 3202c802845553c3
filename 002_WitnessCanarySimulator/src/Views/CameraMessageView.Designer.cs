namespace Witness.Canary.Simulator.Views
{
    partial class CameraMessageView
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
            this.lblMoveType = new System.Windows.Forms.Label();
            this.cboMoveType = new System.Windows.Forms.ComboBox();
            this.gbxCameraUpdate = new System.Windows.Forms.GroupBox();
            this.txtTrackId = new System.Windows.Forms.TextBox();
            this.lblTrackId = new System.Windows.Forms.Label();
            this.txtRelayId = new System.Windows.Forms.TextBox();
            this.lblRelayId = new System.Windows.Forms.Label();
            this.txtCameraId = new System.Windows.Forms.TextBox();
            this.lblCameraId = new System.Windows.Forms.Label();
            this.txtUniqueTrackId = new System.Windows.Forms.TextBox();
            this.lblUniqueTrackId = new System.Windows.Forms.Label();
            this.gbxCameraUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMoveType
            // 
            this.lblMoveType.AutoSize = true;
            this.lblMoveType.Location = new System.Drawing.Point(191, 22);
            this.lblMoveType.Name = "lblMoveType";
            this.lblMoveType.Size = new System.Drawing.Size(73, 13);
            this.lblMoveType.TabIndex = 17;
            this.lblMoveType.Text = "Move Source:";
            this.lblMoveType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboMoveType
            // 
            this.cboMoveType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMoveType.DropDownWidth = 141;
            this.cboMoveType.FormattingEnabled = true;
            this.cboMoveType.Location = new System.Drawing.Point(270, 18);
            this.cboMoveType.Name = "cboMoveType";
            this.cboMoveType.Size = new System.Drawing.Size(121, 21);
            this.cboMoveType.TabIndex = 18;
            // 
            // gbxCameraUpdate
            // 
            this.gbxCameraUpdate.Controls.Add(this.lblUniqueTrackId);
            this.gbxCameraUpdate.Controls.Add(this.txtUniqueTrackId);
            this.gbxCameraUpdate.Controls.Add(this.txtTrackId);
            this.gbxCameraUpdate.Controls.Add(this.lblTrackId);
            this.gbxCameraUpdate.Controls.Add(this.txtRelayId);
            this.gbxCameraUpdate.Controls.Add(this.lblRelayId);
            this.gbxCameraUpdate.Controls.Add(this.txtCameraId);
            this.gbxCameraUpdate.Controls.Add(this.cboMoveType);
            this.gbxCameraUpdate.Controls.Add(this.lblCameraId);
            this.gbxCameraUpdate.Controls.Add(this.lblMoveType);
            this.gbxCameraUpdate.Location = new System.Drawing.Point(3, 3);
            this.gbxCameraUpdate.Name = "gbxCameraUpdate";
            this.gbxCameraUpdate.Size = new System.Drawing.Size(414, 105);
            this.gbxCameraUpdate.TabIndex = 19;
            this.gbxCameraUpdate.TabStop = false;
            this.gbxCameraUpdate.Text = "Camera Update";
            // 
            // txtTrackId
            // 
            this.txtTrackId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTrackId.Location = new System.Drawing.Point(270, 48);
            this.txtTrackId.MaxLength = 7;
            this.txtTrackId.Name = "txtTrackId";
            this.txtTrackId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTrackId.Size = new System.Drawing.Size(121, 21);
            this.txtTrackId.TabIndex = 22;
            this.txtTrackId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTrackId
            // 
            this.lblTrackId.AutoSize = true;
            this.lblTrackId.Location = new System.Drawing.Point(213, 50);
            this.lblTrackId.Name = "lblTrackId";
            this.lblTrackId.Size = new System.Drawing.Size(51, 13);
            this.lblTrackId.TabIndex = 21;
            this.lblTrackId.Text = "Track ID:";
            this.lblTrackId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRelayId
            // 
            this.txtRelayId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRelayId.Location = new System.Drawing.Point(99, 47);
            this.txtRelayId.MaxLength = 7;
            this.txtRelayId.Name = "txtRelayId";
            this.txtRelayId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRelayId.Size = new System.Drawing.Size(77, 21);
            this.txtRelayId.TabIndex = 20;
            this.txtRelayId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRelayId
            // 
            this.lblRelayId.AutoSize = true;
            this.lblRelayId.Location = new System.Drawing.Point(41, 50);
            this.lblRelayId.Name = "lblRelayId";
            this.lblRelayId.Size = new System.Drawing.Size(52, 13);
            this.lblRelayId.TabIndex = 19;
            this.lblRelayId.Text = "Relay ID:";
            this.lblRelayId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCameraId
            // 
            this.txtCameraId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCameraId.Location = new System.Drawing.Point(99, 19);
            this.txtCameraId.MaxLength = 7;
            this.txtCameraId.Name = "txtCameraId";
            this.txtCameraId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCameraId.Size = new System.Drawing.Size(77, 21);
            this.txtCameraId.TabIndex = 18;
            this.txtCameraId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCameraId
            // 
            this.lblCameraId.AutoSize = true;
            this.lblCameraId.Location = new System.Drawing.Point(31, 22);
            this.lblCameraId.Name = "lblCameraId";
            this.lblCameraId.Size = new System.Drawing.Size(62, 13);
            this.lblCameraId.TabIndex = 17;
            this.lblCameraId.Text = "Camera ID:";
            this.lblCameraId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUniqueTrackId
            // 
            this.txtUniqueTrackId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUniqueTrackId.Location = new System.Drawing.Point(99, 75);
            this.txtUniqueTrackId.MaxLength = 7;
            this.txtUniqueTrackId.Name = "txtUniqueTrackId";
            this.txtUniqueTrackId.ReadOnly = true;
            this.txtUniqueTrackId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtUniqueTrackId.Size = new System.Drawing.Size(292, 21);
            this.txtUniqueTrackId.TabIndex = 23;
            this.txtUniqueTrackId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUniqueTrackId
            // 
            this.lblUniqueTrackId.AutoSize = true;
            this.lblUniqueTrackId.Location = new System.Drawing.Point(6, 77);
            this.lblUniqueTrackId.Name = "lblUniqueTrackId";
            this.lblUniqueTrackId.Size = new System.Drawing.Size(87, 13);
            this.lblUniqueTrackId.TabIndex = 24;
            this.lblUniqueTrackId.Text = "Unique Track ID:";
            this.lblUniqueTrackId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CameraMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxCameraUpdate);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CameraMessageView";
            this.Size = new System.Drawing.Size(420, 115);
            this.gbxCameraUpdate.ResumeLayout(false);
            this.gbxCameraUpdate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblMoveType;
        private System.Windows.Forms.ComboBox cboMoveType;
        private System.Windows.Forms.GroupBox gbxCameraUpdate;
        private System.Windows.Forms.TextBox txtCameraId;
        private System.Windows.Forms.Label lblCameraId;
        private System.Windows.Forms.TextBox txtRelayId;
        private System.Windows.Forms.Label lblRelayId;
        private System.Windows.Forms.TextBox txtTrackId;
        private System.Windows.Forms.Label lblTrackId;
        private System.Windows.Forms.Label lblUniqueTrackId;
        private System.Windows.Forms.TextBox txtUniqueTrackId;
    }
}
