namespace Witness.Canary.Simulator.Views
{
    partial class HealthAlarmMessageView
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
            this.gbxHealthAlarm = new System.Windows.Forms.GroupBox();
            this.cboHealthType = new System.Windows.Forms.ComboBox();
            this.lblHealthType = new System.Windows.Forms.Label();
            this.cboHealthSource = new System.Windows.Forms.ComboBox();
            this.lblHealthSource = new System.Windows.Forms.Label();
            this.gbxAlarmDetails.SuspendLayout();
            this.gbxDescription.SuspendLayout();
            this.gbxHealthAlarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxHealthAlarm
            // 
            this.gbxHealthAlarm.Controls.Add(this.cboHealthType);
            this.gbxHealthAlarm.Controls.Add(this.lblHealthType);
            this.gbxHealthAlarm.Controls.Add(this.cboHealthSource);
            this.gbxHealthAlarm.Controls.Add(this.lblHealthSource);
            this.gbxHealthAlarm.Location = new System.Drawing.Point(3, 237);
            this.gbxHealthAlarm.Name = "gbxHealthAlarm";
            this.gbxHealthAlarm.Size = new System.Drawing.Size(431, 79);
            this.gbxHealthAlarm.TabIndex = 2;
            this.gbxHealthAlarm.TabStop = false;
            this.gbxHealthAlarm.Text = "Health Alarm Source";
            // 
            // cboHealthType
            // 
            this.cboHealthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHealthType.FormattingEnabled = true;
            this.cboHealthType.Location = new System.Drawing.Point(71, 46);
            this.cboHealthType.Name = "cboHealthType";
            this.cboHealthType.Size = new System.Drawing.Size(121, 21);
            this.cboHealthType.TabIndex = 55;
            // 
            // lblHealthType
            // 
            this.lblHealthType.AutoSize = true;
            this.lblHealthType.Location = new System.Drawing.Point(30, 49);
            this.lblHealthType.Name = "lblHealthType";
            this.lblHealthType.Size = new System.Drawing.Size(35, 13);
            this.lblHealthType.TabIndex = 54;
            this.lblHealthType.Text = "Type:";
            this.lblHealthType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboHealthSource
            // 
            this.cboHealthSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHealthSource.FormattingEnabled = true;
            this.cboHealthSource.Location = new System.Drawing.Point(71, 20);
            this.cboHealthSource.Name = "cboHealthSource";
            this.cboHealthSource.Size = new System.Drawing.Size(121, 21);
            this.cboHealthSource.TabIndex = 53;
            // 
            // lblHealthSource
            // 
            this.lblHealthSource.AutoSize = true;
            this.lblHealthSource.Location = new System.Drawing.Point(21, 23);
            this.lblHealthSource.Name = "lblHealthSource";
            this.lblHealthSource.Size = new System.Drawing.Size(44, 13);
            this.lblHealthSource.TabIndex = 52;
            this.lblHealthSource.Text = "Source:";
            this.lblHealthSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HealthAlarmMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxHealthAlarm);
            this.Name = "HealthAlarmMessageView";
            this.Size = new System.Drawing.Size(443, 327);
            this.Controls.SetChildIndex(this.gbxHealthAlarm, 0);
            this.Controls.SetChildIndex(this.gbxAlarmDetails, 0);
            this.Controls.SetChildIndex(this.gbxDescription, 0);
            this.gbxAlarmDetails.ResumeLayout(false);
            this.gbxAlarmDetails.PerformLayout();
            this.gbxDescription.ResumeLayout(false);
            this.gbxDescription.PerformLayout();
            this.gbxHealthAlarm.ResumeLayout(false);
            this.gbxHealthAlarm.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        protected System.Windows.Forms.GroupBox gbxHealthAlarm;
        protected System.Windows.Forms.ComboBox cboHealthSource;
        protected System.Windows.Forms.Label lblHealthSource;
        protected System.Windows.Forms.ComboBox cboHealthType;
        protected System.Windows.Forms.Label lblHealthType;
    }
}
