/*
 * Adapts an ISerialComms port to the Canary send/receive interface. Received strings are re-raised
 * as NewMessage with this object as sender. Connect, Disconnect and SendMessage turn the failures
 * they expect into OnIOError events, and Connect and SendMessage also return false for them.
 * Disposing this object also disposes the wrapped comms object, so the caller hands over ownership
 * of it.
 */
namespace Witness.Canary.Common.Connections
{
    using System;
    using System.IO;
    using Witness.Framework.Common.Events;
    
    using Witness.Framework.Common.Interfaces;
    using Witness.Canary.Common.Interfaces;

    public class SerialInterface : ISerialInterface, ICanarySendRecieveInterface, IDisposable
    {
        private bool _disposed;

        private readonly ISerialComms _serialPort;

        public SerialInterface(ISerialComms comms)
        {
            this._serialPort = comms;
            // Incoming lines flow through this subscription to NewMessage, starting from
            // construction, before any Connect.
            _serialPort.NewSerialString += ProcessNewMessage;
        }

        public event EventHandler<OnTextEventArgs> NewMessage;

        public event EventHandler<OnExceptionEventArgs> OnIOError;

        public bool IsConnected
        {
            get
            {
                return _serialPort.IsConnected;
            }
        }

        public string PortName
        {
            get { return _serialPort.PortName; }
            set { _serialPort.PortName = value; }
        }

        public int BaudRate
        {
            get { return _serialPort.BaudRate; }
            set { _serialPort.BaudRate = value; }
        }

        /// <summary>
        /// Returns false in both failure cases: SerialConnect returning false, or SerialConnect
        /// throwing. Each raises OnIOError.
        /// </summary>
        public bool Connect()
        {
            try
            {
                if (!_serialPort.SerialConnect())
                {
                    ReportIoError("Connect", "Connect method failed - base serial port reported unsuccessful.");
                    return false;
                }

                return true;
            }
            catch (Exception ex){
                ReportIoError("Connect", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Disconnects the serial port.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Only InvalidOperationException is reported; any other exception reaches the
                // caller.
                _serialPort.SerialDisconnect();
            }
            catch (InvalidOperationException ex)
            {
                ReportIoError("Disconnect", ex.Message);
            }
        }


        public bool SendMessage(string message)
        {
            try
            {
                // Only ObjectDisposedException and IOException become a false result; other
                // exception types reach the caller.
                _serialPort.SendLine(message);
                return true;
            }
            catch (ObjectDisposedException ex)
            {
                ReportIoError("SendMessage", ex.Message);
                return false;
            }
            catch (IOException ex)
            {
                ReportIoError("SendMessage", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Subscribers receive only the message text; the function name is not passed on, and with
        /// no subscribers the error is dropped.
        /// </summary>
        private void ReportIoError(string function, string message)
        {
            if (OnIOError != null)
            {
                OnIOError(this, new OnExceptionEventArgs(message));
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Generic private / protected members

        /// <summary>
        /// A fresh args object with the same text is raised, with this wrapper rather than the port
        /// as sender.
        /// </summary>
        private void ProcessNewMessage(object sender, OnTextEventArgs e)
        {
            if (NewMessage != null)
            {
                NewMessage(this, new OnTextEventArgs(e.Text));
            }
        }

        /// <summary>
        /// The flag makes repeated calls harmless; the comms object is disposed only when disposing
        /// is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    this._serialPort.Dispose();
                }
                this._disposed = true;
            }
        }
        #endregion
    }
}
