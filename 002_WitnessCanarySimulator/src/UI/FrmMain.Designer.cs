namespace Witness.Canary.Simulator.UI
{
    partial class FrmMain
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.stbMain = new System.Windows.Forms.StatusStrip();
            this.tslVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLblSelectedPluginLbl = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLblPlugin = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLblSelectedPlugin = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlbMain = new System.Windows.Forms.ToolStrip();
            this.tdbPlugins = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tscmdStart = new System.Windows.Forms.ToolStripButton();
            this.tscmdStop = new System.Windows.Forms.ToolStripButton();
            this.tsdMessages = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmTrackReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAlarmReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDefaultAlarmReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHighwayAlarmReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCameraReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tscmdClearAlarm = new System.Windows.Forms.ToolStripButton();
            this.tscmdDismissAlarm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tscmdLogData = new System.Windows.Forms.ToolStripButton();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabActiveAlarms = new System.Windows.Forms.TabPage();
            this.lsvAlarms = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.tabSensors = new System.Windows.Forms.TabPage();
            this.lsvSensors = new System.Windows.Forms.ListView();
            this.col1 = new System.Windows.Forms.ColumnHeader();
            this.col2 = new System.Windows.Forms.ColumnHeader();
            this.col3 = new System.Windows.Forms.ColumnHeader();
            this.col4 = new System.Windows.Forms.ColumnHeader();
            this.col5 = new System.Windows.Forms.ColumnHeader();
            this.col6 = new System.Windows.Forms.ColumnHeader();
            this.tsmHealthAlarmReport = new System.Windows.Forms.ToolStripMenuItem();
            this.stbMain.SuspendLayout();
            this.tlbMain.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabActiveAlarms.SuspendLayout();
            this.tabSensors.SuspendLayout();
            this.SuspendLayout();
            // 
            // stbMain
            // 
            this.stbMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslVersion,
            this.tsLblSelectedPluginLbl,
            this.tsLblPlugin,
            this.tsLblSelectedPlugin});
            this.stbMain.Location = new System.Drawing.Point(0, 506);
            this.stbMain.Name = "stbMain";
            this.stbMain.Size = new System.Drawing.Size(663, 22);
            this.stbMain.SizingGrip = false;
            this.stbMain.TabIndex = 7;
            this.stbMain.Text = "statusStrip1";
            // 
            // tslVersion
            // 
            this.tslVersion.Name = "tslVersion";
            this.tslVersion.Size = new System.Drawing.Size(85, 17);
            this.tslVersion.Text = "Version: 1.0.0.0";
            // 
            // tsLblSelectedPluginLbl
            // 
            this.tsLblSelectedPluginLbl.Image = ((System.Drawing.Image)(resources.GetObject("tsLblSelectedPluginLbl.Image")));
            this.tsLblSelectedPluginLbl.Margin = new System.Windows.Forms.Padding(30, 3, 0, 2);
            this.tsLblSelectedPluginLbl.Name = "tsLblSelectedPluginLbl";
            this.tsLblSelectedPluginLbl.Size = new System.Drawing.Size(107, 17);
            this.tsLblSelectedPluginLbl.Text = "Selected Plugin:";
            this.tsLblSelectedPluginLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tsLblPlugin
            // 
            this.tsLblPlugin.Name = "tsLblPlugin";
            this.tsLblPlugin.Size = new System.Drawing.Size(0, 17);
            this.tsLblPlugin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsLblSelectedPlugin
            // 
            this.tsLblSelectedPlugin.Name = "tsLblSelectedPlugin";
            this.tsLblSelectedPlugin.Size = new System.Drawing.Size(36, 17);
            this.tsLblSelectedPlugin.Tag = "";
            this.tsLblSelectedPlugin.Text = "None";
            this.tsLblSelectedPlugin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlbMain
            // 
            this.tlbMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tdbPlugins,
            this.toolStripSeparator3,
            this.tscmdStart,
            this.tscmdStop,
            this.tsdMessages,
            this.toolStripSeparator1,
            this.tscmdClearAlarm,
            this.tscmdDismissAlarm,
            this.toolStripSeparator2,
            this.tscmdLogData});
            this.tlbMain.Location = new System.Drawing.Point(0, 0);
            this.tlbMain.Name = "tlbMain";
            this.tlbMain.Size = new System.Drawing.Size(663, 25);
            this.tlbMain.TabIndex = 6;
            this.tlbMain.Text = "toolStrip1";
            // 
            // tdbPlugins
            // 
            this.tdbPlugins.Image = ((System.Drawing.Image)(resources.GetObject("tdbPlugins.Image")));
            this.tdbPlugins.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tdbPlugins.Name = "tdbPlugins";
            this.tdbPlugins.Size = new System.Drawing.Size(97, 22);
            this.tdbPlugins.Text = "ICD Plugins";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tscmdStart
            // 
            this.tscmdStart.Enabled = false;
            this.tscmdStart.Image = ((System.Drawing.Image)(resources.GetObject("tscmdStart.Image")));
            this.tscmdStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tscmdStart.Name = "tscmdStart";
            this.tscmdStart.Size = new System.Drawing.Size(51, 22);
            this.tscmdStart.Text = "Start";
            // 
            // tscmdStop
            // 
            this.tscmdStop.Enabled = false;
            this.tscmdStop.Image = ((System.Drawing.Image)(resources.GetObject("tscmdStop.Image")));
            this.tscmdStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tscmdStop.Name = "tscmdStop";
            this.tscmdStop.Size = new System.Drawing.Size(51, 22);
            this.tscmdStop.Text = "Stop";
            // 
            // tsdMessages
            // 
            this.tsdMessages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmTrackReport,
            this.tsmAlarmReport,
            this.tsmCameraReport});
            this.tsdMessages.Enabled = false;
            this.tsdMessages.Image = ((System.Drawing.Image)(resources.GetObject("tsdMessages.Image")));
            this.tsdMessages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdMessages.Name = "tsdMessages";
            this.tsdMessages.Size = new System.Drawing.Size(87, 22);
            this.tsdMessages.Text = "Messages";
            // 
            // tsmTrackReport
            // 
            this.tsmTrackReport.Name = "tsmTrackReport";
            this.tsmTrackReport.Size = new System.Drawing.Size(153, 22);
            this.tsmTrackReport.Text = "Track Report";
            this.tsmTrackReport.ToolTipText = "Create a new track report";
            // 
            // tsmAlarmReport
            // 
            this.tsmAlarmReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDefaultAlarmReport,
            this.tsmHighwayAlarmReport,
            this.tsmHealthAlarmReport});
            this.tsmAlarmReport.Name = "tsmAlarmReport";
            this.tsmAlarmReport.Size = new System.Drawing.Size(153, 22);
            this.tsmAlarmReport.Text = "Alarm Report";
            this.tsmAlarmReport.ToolTipText = "Create a new alarm report";
            // 
            // tsmDefaultAlarmReport
            // 
            this.tsmDefaultAlarmReport.Name = "tsmDefaultAlarmReport";
            this.tsmDefaultAlarmReport.Size = new System.Drawing.Size(194, 22);
            this.tsmDefaultAlarmReport.Text = "Default Alarm Report";
            // 
            // tsmHighwayAlarmReport
            // 
            this.tsmHighwayAlarmReport.Name = "tsmHighwayAlarmReport";
            this.tsmHighwayAlarmReport.Size = new System.Drawing.Size(194, 22);
            this.tsmHighwayAlarmReport.Text = "Highway Alarm Report";
            // 
            // tsmCameraReport
            // 
            this.tsmCameraReport.Name = "tsmCameraReport";
            this.tsmCameraReport.Size = new System.Drawing.Size(153, 22);
            this.tsmCameraReport.Text = "Camera Report";
            this.tsmCameraReport.ToolTipText = "Create a new camera report";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tscmdClearAlarm
            // 
            this.tscmdClearAlarm.Enabled = false;
            this.tscmdClearAlarm.Image = ((System.Drawing.Image)(resources.GetObject("tscmdClearAlarm.Image")));
            this.tscmdClearAlarm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tscmdClearAlarm.Name = "tscmdClearAlarm";
            this.tscmdClearAlarm.Size = new System.Drawing.Size(89, 22);
            this.tscmdClearAlarm.Text = "Clear Alarm";
            this.tscmdClearAlarm.ToolTipText = "Clear selected alarm";
            // 
            // tscmdDismissAlarm
            // 
            this.tscmdDismissAlarm.Enabled = false;
            this.tscmdDismissAlarm.Image = ((System.Drawing.Image)(resources.GetObject("tscmdDismissAlarm.Image")));
            this.tscmdDismissAlarm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tscmdDismissAlarm.Name = "tscmdDismissAlarm";
            this.tscmdDismissAlarm.Size = new System.Drawing.Size(102, 22);
            this.tscmdDismissAlarm.Text = "Dismiss Alarm";
            this.tscmdDismissAlarm.ToolTipText = "Clear selected alarm";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tscmdLogData
            // 
            this.tscmdLogData.Enabled = false;
            this.tscmdLogData.Image = ((System.Drawing.Image)(resources.GetObject("tscmdLogData.Image")));
            this.tscmdLogData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tscmdLogData.Name = "tscmdLogData";
            this.tscmdLogData.Size = new System.Drawing.Size(101, 22);
            this.tscmdLogData.Text = "Log Messages";
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.Color.Black;
            this.txtLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLog.ForeColor = System.Drawing.Color.White;
            this.txtLog.Location = new System.Drawing.Point(3, 233);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(648, 270);
            this.txtLog.TabIndex = 5;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabActiveAlarms);
            this.tabMain.Controls.Add(this.tabSensors);
            this.tabMain.Location = new System.Drawing.Point(3, 28);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(660, 203);
            this.tabMain.TabIndex = 4;
            // 
            // tabActiveAlarms
            // 
            this.tabActiveAlarms.Controls.Add(this.lsvAlarms);
            this.tabActiveAlarms.Location = new System.Drawing.Point(4, 22);
            this.tabActiveAlarms.Name = "tabActiveAlarms";
            this.tabActiveAlarms.Padding = new System.Windows.Forms.Padding(3);
            this.tabActiveAlarms.Size = new System.Drawing.Size(652, 177);
            this.tabActiveAlarms.TabIndex = 0;
            this.tabActiveAlarms.Text = "Active Alarms";
            // 
            // lsvAlarms
            // 
            this.lsvAlarms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lsvAlarms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lsvAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsvAlarms.FullRowSelect = true;
            this.lsvAlarms.GridLines = true;
            this.lsvAlarms.HideSelection = false;
            this.lsvAlarms.Location = new System.Drawing.Point(3, 3);
            this.lsvAlarms.MultiSelect = false;
            this.lsvAlarms.Name = "lsvAlarms";
            this.lsvAlarms.Size = new System.Drawing.Size(646, 171);
            this.lsvAlarms.TabIndex = 1;
            this.lsvAlarms.UseCompatibleStateImageBehavior = false;
            this.lsvAlarms.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Id";
            this.columnHeader1.Width = 40;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.Width = 59;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Severity";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Raised";
            this.columnHeader4.Width = 66;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Description";
            this.columnHeader5.Width = 305;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Acknowledged";
            this.columnHeader6.Width = 56;
            // 
            // tabSensors
            // 
            this.tabSensors.Controls.Add(this.lsvSensors);
            this.tabSensors.Location = new System.Drawing.Point(4, 22);
            this.tabSensors.Name = "tabSensors";
            this.tabSensors.Padding = new System.Windows.Forms.Padding(3);
            this.tabSensors.Size = new System.Drawing.Size(652, 177);
            this.tabSensors.TabIndex = 1;
            this.tabSensors.Text = "Sensors";
            // 
            // lsvSensors
            // 
            this.lsvSensors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lsvSensors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col1,
            this.col2,
            this.col3,
            this.col4,
            this.col5,
            this.col6});
            this.lsvSensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsvSensors.FullRowSelect = true;
            this.lsvSensors.GridLines = true;
            this.lsvSensors.HideSelection = false;
            this.lsvSensors.Location = new System.Drawing.Point(3, 3);
            this.lsvSensors.MultiSelect = false;
            this.lsvSensors.Name = "lsvSensors";
            this.lsvSensors.Size = new System.Drawing.Size(646, 171);
            this.lsvSensors.TabIndex = 0;
            this.lsvSensors.UseCompatibleStateImageBehavior = false;
            this.lsvSensors.View = System.Windows.Forms.View.Details;
            // 
            // col1
            // 
            this.col1.Text = "Sensor";
            this.col1.Width = 72;
            // 
            // col2
            // 
            this.col2.Text = "Sensor Id";
            // 
            // col3
            // 
            this.col3.Text = "Name";
            // 
            // col4
            // 
            this.col4.Text = "Range";
            this.col4.Width = 57;
            // 
            // col5
            // 
            this.col5.Text = "In Use";
            this.col5.Width = 43;
            // 
            // col6
            // 
            this.col6.Text = "Connected";
            this.col6.Width = 80;
            // 
            // tsmHealthAlarmReport
            // 
            this.tsmHealthAlarmReport.Name = "tsmHealthAlarmReport";
            this.tsmHealthAlarmReport.Size = new System.Drawing.Size(194, 22);
            this.tsmHealthAlarmReport.Text = "Health Alarm Report";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 528);
            this.Controls.Add(this.stbMain);
            this.Controls.Add(this.tlbMain);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.tabMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.Text = "Witness Canary Simulator";
            this.stbMain.ResumeLayout(false);
            this.stbMain.PerformLayout();
            this.tlbMain.ResumeLayout(false);
            this.tlbMain.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabActiveAlarms.ResumeLayout(false);
            this.tabSensors.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip stbMain;
        private System.Windows.Forms.ToolStripStatusLabel tslVersion;
        private System.Windows.Forms.ToolStrip tlbMain;
        private System.Windows.Forms.ToolStripButton tscmdStart;
        private System.Windows.Forms.ToolStripButton tscmdStop;
        private System.Windows.Forms.ToolStripDropDownButton tsdMessages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tscmdClearAlarm;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabActiveAlarms;
        private System.Windows.Forms.ListView lsvAlarms;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.TabPage tabSensors;
        private System.Windows.Forms.ListView lsvSensors;
        private System.Windows.Forms.ColumnHeader col1;
        private System.Windows.Forms.ColumnHeader col2;
        private System.Windows.Forms.ColumnHeader col3;
        private System.Windows.Forms.ColumnHeader col4;
        private System.Windows.Forms.ColumnHeader col5;
        private System.Windows.Forms.ColumnHeader col6;
        private System.Windows.Forms.ToolStripMenuItem tsmTrackReport;
        private System.Windows.Forms.ToolStripMenuItem tsmAlarmReport;
        private System.Windows.Forms.ToolStripMenuItem tsmCameraReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tscmdDismissAlarm;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripDropDownButton tdbPlugins;
        private System.Windows.Forms.ToolStripStatusLabel tsLblSelectedPluginLbl;
        private System.Windows.Forms.ToolStripStatusLabel tsLblPlugin;
        private System.Windows.Forms.ToolStripStatusLabel tsLblSelectedPlugin;
        private System.Windows.Forms.ToolStripMenuItem tsmDefaultAlarmReport;
        private System.Windows.Forms.ToolStripMenuItem tsmHighwayAlarmReport;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ToolStripButton tscmdLogData;
        private System.Windows.Forms.ToolStripMenuItem tsmHealthAlarmReport;
    }
}
