using System;
using System.Linq;
using System.Windows.Forms;
using Witness.Canary.Simulator.Interfaces;

namespace Witness.Canary.Simulator.UI
{
    /// <summary>
    /// Dialog hosting one message control. Send validates and sends the message; the dialog stays
    /// open afterwards, so further messages can be sent, until it is closed.
    /// </summary>
    public partial class FrmMessage : Form
    {
        private readonly Control _messageControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmMessage"/> class.
        /// </summary>
        /// <param name="control">
        /// The control to host; it is used only when it implements <see cref="IMessageControl"/>.
        /// </param>
        public FrmMessage(Control control)
        {
            InitializeComponent();

            var messageControl = control as IMessageControl;
            if (messageControl != null)
            {
                // Sizes the form to the hosted control plus the fixed button panel, with fixed
                // pixel margins on top.
                Width = control.Width + 12;
                Height = control.Height + spcMessage.Panel2.Height + 30;

                spcMessage.Panel1.Controls.Add(control);
                control.Dock = DockStyle.Fill;

                // Initialise runs only after the control is docked into the panel.
                messageControl.Initialise();

                _messageControl = control;
            }

            cmdSend.Click += SendClickHandler;
            Activated += ActivatedHandler;
        }

        /// <summary>
        /// A message that was not sent is reported with the control's validation errors, or with a
        /// general note when it gave none.
        /// </summary>
        private void SendClickHandler(object sender, EventArgs e)
        {
            var messageControl = _messageControl as IMessageControl;
            if (messageControl == null)
                return;

            if (messageControl.SendMessage())
                return;

            var errors = messageControl.ValidationErrors;
            MessageBox.Show(
                errors != null && errors.Any()
                    ? string.Join(Environment.NewLine, errors)
                    : @"The message could not be sent.",
                @"Message Not Sent", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ActivatedHandler(object sender, EventArgs e)
        {
            // The title is copied from the hosted control each time the form is activated.
            if (_messageControl != null)
                Text = _messageControl.Text;
        }
    }
}
