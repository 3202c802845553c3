/*
 * Hosts a data-editing control in a dialog, sizes the window around it and takes the window title
 * from the control's Text when activated. Update asks the control to commit and closes with OK
 * only on success; Cancel closes through the button's Cancel dialog result.
 */
using System;
using System.Windows.Forms;
using Witness.Canary.Simulator.Interfaces;

namespace Witness.Canary.Simulator.UI
{
    public partial class FrmData : Form
    {
        private readonly Control _messageControl;

        public FrmData(Control control)
        {
            InitializeComponent();
            
            var messageControl = control as IDataControl;
            // A control that is not an IDataControl is never added, so the dialog stays empty,
            // Update does nothing and the title is not set.
            if (messageControl != null)
            {
                // Width adds 12 to the control's width, so a 300-wide control gives a 312-wide
                // form; height adds the button panel plus 30.
                Width = control.Width + 12;
                Height = control.Height + spcMessage.Panel2.Height + 30;

                spcMessage.Panel1.Controls.Add(control);
                control.Dock = DockStyle.Fill;

                messageControl.Initialise();

                _messageControl = control;
            }

            cmdUpdate.Click += UpdateClickHandler;
            Activated += ActivatedHandler;
        }

        private void UpdateClickHandler(object sender, EventArgs e)
        {
            if (!(_messageControl is IDataControl))
                return;

            var c = (IDataControl) _messageControl;
            var res = c.UpdateData();
            if (res)
                DialogResult = DialogResult.OK;
        }

        private void ActivatedHandler(object sender, EventArgs e)
        {
            if (_messageControl != null)
                Text = _messageControl.Text;
        }
    }
}
