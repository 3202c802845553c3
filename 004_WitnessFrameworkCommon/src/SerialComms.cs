/*
 * Turns a serial port into a line-based ASCII text channel. SerialConnect opens the named port at
 * 8 data bits, no parity and one stop bit with the stored baud rate, then starts a background
 * thread that reads lines and raises NewSerialString for each non-empty one. SendLine writes and
 * flushes one line at a time. The lock object guards the connected checks shared by sending,
 * reading, disconnecting and disposal. SerialDisconnect closes the reader and port, and the read
 * loop then stops at its next connected check or failed read. Dispose disconnects, then disposes
 * the reader, writer and port.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using Witness.Framework.Common.Events;
using Witness.Framework.Common.Interfaces;

namespace Witness.Framework.Common
{
    public class SerialComms : ISerialComms
    {
        private readonly object _lockStopFlag = new Object();
        private int _baudRate;
        private SerialPort _comPort;
        private bool _disposed;
        private StreamReader _reader;
        private Thread _recieveData;
        private StreamWriter _writer;

        public SerialComms( string portName, int baudRate )
        {
            PortName = portName;
            _baudRate = baudRate;
        }

        #region ISerialComms Members

        public string PortName { get; set; }

        public int BaudRate
        {
            get => _baudRate;

            set => _baudRate = value;
        }

        public bool IsConnected => ( _comPort != null && _comPort.IsOpen );

        public void Dispose()
        {
            Dispose( true );
        }

        public event EventHandler<OnTextEventArgs> NewSerialString;

        /// <summary>
        /// Drops the line without error when no port is open or SerialConnect has not yet created
        /// the writer; Flush pushes each line out at once instead of leaving it in the writer's
        /// buffer.
        /// </summary>
        public void SendLine(string tosend)
        {
            lock ( _lockStopFlag )
            {
                if ( !IsConnected || _writer == null )
                {
                    return;
                }
            }

            _writer.WriteLine(tosend);
            _writer.Flush();
        }

        #endregion

        /// <summary>
        /// Port names are upper-cased both for the existence check and for opening, so "com3"
        /// matches "COM3" from GetPortNames. An unknown name throws before any SerialPort is
        /// created.
        /// </summary>
        public bool SerialConnect()
        {
            if ( !SerialPort.GetPortNames().Contains( PortName.ToUpper() ) )
            {
                throw new Exception( "Com Port does not exist: " + PortName.ToUpper() );
            }

            _comPort = new SerialPort(PortName.ToUpper(), _baudRate, Parity.None, 8, StopBits.One);
            _comPort.Open();
            lock ( _lockStopFlag )
            {
                // If the port is not open after Open, no reader, writer or thread is created and
                // the method returns false.
                if ( IsConnected )
                {
                    var stream = _comPort.BaseStream;
                    _reader = new StreamReader( stream, Encoding.ASCII );
                    _writer = new StreamWriter( stream, Encoding.ASCII );
                    // A background thread does not keep the process alive while it sits blocked in
                    // ReadLine.
                    _recieveData = new Thread( SerialReadData ) {IsBackground = true};
                    _recieveData.Start();
                }

                return IsConnected;
            }
        }

        /// <summary>
        /// Does nothing when not connected; only the reader and port are closed here, and the
        /// writer, thread and port objects are left for Dispose.
        /// </summary>
        public void SerialDisconnect()
        {
            lock ( _lockStopFlag )
            {
                if ( !IsConnected )
                {
                    return;
                }

                _reader.Close();
                _comPort.Close();
            }
        }

        /// <summary>
        /// Loops until the port closes or a read fails. A null end-of-stream ends the loop, because
        /// it is turned into an IOException; an empty line or having no subscriber skips the line.
        /// </summary>
        private void SerialReadData( object unused )
        {
            while ( true )
            {
                lock ( _lockStopFlag )
                {
                    if ( !IsConnected )
                    {
                        return;
                    }
                }

                try
                {
                    var line = _reader.ReadLine();
                    if ( line == null )
                    {
                        throw new IOException("Stream reader returned a null value after ReadLine method call");
                    }
                    if ( line.Length > 0 )
                    {
                        // Raised on the read thread, so subscribers run off the thread that called
                        // SerialConnect.
                        NewSerialString?.Invoke( this, new OnTextEventArgs( line ) );
                    }
                }
                catch ( OutOfMemoryException )
                {
                    return;
                }
                catch ( IOException )
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The _disposed flag turns repeat calls into no-ops.
        /// </summary>
        protected void Dispose( bool disposing )
        {
            if ( !_disposed )
            {
                if ( disposing )
                {
                    // SerialDisconnect takes this same lock again; Monitor locks are re-entrant on
                    // one thread, so the nesting does not deadlock.
                    lock ( _lockStopFlag )
                    {
                        if ( IsConnected )
                        {
                            SerialDisconnect();
                        }
                    }

                    // Abort is only tried when ThreadState is exactly Running; a thread that has
                    // already stopped is left alone.
                    if ( _recieveData != null && _recieveData.ThreadState == ThreadState.Running )
                    {
                        _recieveData.Abort();
                    }

                    if ( _reader != null )
                    {
                        _reader.Dispose();
                    }
                    if ( _writer != null )
                    {
                        _writer.Dispose();
                    }
                    if ( _comPort != null )
                    {
                        _comPort.Dispose();
                    }
                }

                _disposed = true;
            }
        }
    }
}
