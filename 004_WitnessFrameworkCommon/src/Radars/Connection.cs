/*
 * Abstract base for a connection that raises data events of type T. Subclasses implement Connect
 * and Disconnect, can run reading on ReadThread with the Reading flag, and call the protected
 * helpers to raise connection-state, text-message and new-data events. Each helper does nothing
 * when no handler is subscribed. Dispose acts only once: it calls the subclass Disconnect and then
 * aborts the read thread if it is still alive.
 */
using System;
using System.Threading;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Radars
{
    public abstract class Connection<T> : IConnection<T>, IDisposable
        where T : System.EventArgs, new()
    {
        #region Fields

        private bool _disposed;

        protected Thread ReadThread;
        protected bool Reading;

        #endregion Fields

        #region Properties

        public virtual bool IsConnected { get; protected set; }

        #endregion

        #region Constructors/Destructor

        protected Connection()
        {
        }

        #endregion Constructors/Destructor

        public abstract bool Connect(int delayMs = 0);
        public abstract void Disconnect();

        public event EventHandler<OnConnectionStateChangeEventArgs> OnConnectionStateChanged;
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;


        public event EventHandler<T> OnNewDataReady;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void UpdateConnectionState(ConnectionState state)
        {
            if (OnConnectionStateChanged != null)
                OnConnectionStateChanged(this, new OnConnectionStateChangeEventArgs(state));
        }

        protected void ReportMessage(string msg, LogLevel level = LogLevel.Info)
        {
            if (OnReportMessage != null)
                OnReportMessage(this, new OnTextMessageEventArgs(msg, level, false));
        }

        /// <summary>
        /// Formats the text as "source: exception message" and reports it at Error level through
        /// the same message event.
        /// </summary>
        protected void ReportError(Exception ex, string source)
        {
            ReportMessage(source + ": " + ex.Message, LogLevel.Error);
        }

        protected virtual void RaiseOnNewDataReady(T data)
        {
            if (OnNewDataReady != null)
                OnNewDataReady(this, data);
        }

        /// <summary>
        /// The _disposed flag turns repeat calls into no-ops. Disconnect runs before the thread
        /// check, so a reader that exits on Disconnect is no longer alive and is not aborted.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed) return;

            if (disposing)
            {
                Disconnect();

                if (ReadThread != null && ReadThread.IsAlive)
                    ReadThread.Abort();
            }

            _disposed = true;
        }
    }
}
