namespace Witness.Canary.Simulator.UI
{
    partial class FrmMessage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmdSend = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.spcMessage = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.spcMessage)).BeginInit();
            this.spcMessage.Panel2.SuspendLayout();
            this.spcMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdSend
            // 
            this.cmdSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSend.Location = new System.Drawing.Point(212, 12);
            this.cmdSend.Name = "cmdSend";
            this.cmdSend.Size = new System.Drawing.Size(75, 30);
            this.cmdSend.TabIndex = 1;
            this.cmdSend.Text = "&Send";
            this.cmdSend.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(289, 12);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 30);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "&Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // spcMessage
            // 
            this.spcMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMessage.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.spcMessage.Location = new System.Drawing.Point(0, 0);
            this.spcMessage.Name = "spcMessage";
            this.spcMessage.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcMessage.Panel1
            // 
            this.spcMessage.Panel1.AutoScroll = true;
            // 
            // spcMessage.Panel2
            // 
            this.spcMessage.Panel2.Controls.Add(this.cmdSend);
            this.spcMessage.Panel2.Controls.Add(this.cmdCancel);
            this.spcMessage.Size = new System.Drawing.Size(370, 428);
            this.spcMessage.SplitterDistance = 370;
            this.spcMessage.TabIndex = 1;
            // 
            // FrmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(370, 428);
            this.Controls.Add(this.spcMessage);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmMessage";
            this.spcMessage.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcMessage)).EndInit();
            this.spcMessage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button cmdSend;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.SplitContainer spcMessage;
    }
}
