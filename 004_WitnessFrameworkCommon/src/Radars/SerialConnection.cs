/*
 * Wraps a serial port as a line-based text connection. Connect opens the port at 8 data bits, no
 * parity and one stop bit, then puts ASCII reader and writer streams over it. It starts a
 * background thread that raises one text event per received line. SendLine writes through the same
 * stream, and Disconnect clears the base class's Reading flag so the thread stops.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using Witness.Framework.Common.Events;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Radars
{
    public class SerialConnection : Connection<OnTextEventArgs>, ISerialConnection
    {
        private SerialPort _serialPort;
        private StreamReader _reader;
        private StreamWriter _writer;

        #region ISerialConnection Members

        public string SerialPortName { get; set; }
        public int BaudRate { get; set; }

        /// <summary>
        ///     Init the class to the mentioned serial port settings.
        /// </summary>
        public SerialConnection()
        {
            SerialPortName = "COM1";
            BaudRate = 115200;
        }

        /// <summary>
        ///     Init the class with port and baud details.
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        public SerialConnection(string port, int baud)
        {
            SerialPortName = port;
            BaudRate = baud;
        }

        public override bool IsConnected
        {
            get { return _serialPort != null && _serialPort.IsOpen; }
        }

        public bool UseDataTimeout { get; set; }

        /// <summary>
        ///     Send a line of text.
        /// </summary>
        /// <param name="toSend">The line of text to send</param>
        /// <param name="perChar">TRUE to send one character at a time, FALSE for the whole line</param>
        /// <returns></returns>
        public bool SendLine(string toSend, bool perChar = false)
        {
            if (_writer == null)
                return false;

            if (perChar)
            {
                var chars = toSend.ToCharArray();
                foreach (var c in chars)
                {
                    _writer.Write(c);
                    _writer.Flush();
                    Thread.Sleep(5);
                }
                Thread.Sleep(5);
                _writer.Write("\r\n");
                _writer.Flush();
            }
            else
            {
                _writer.WriteLine(toSend);
                _writer.Flush();
            }

            return true;
        }

        public override bool Connect(int delayMs = 0)
        {
            try
            {
                //verify the port is available
                if (!SerialPort.GetPortNames().Contains(SerialPortName.ToUpper()))
                    throw new ArgumentException("Com Port does not exist!");

                UpdateConnectionState(ConnectionState.Connecting);
                _serialPort = new SerialPort(SerialPortName.ToUpper(), BaudRate, Parity.None, 8, StopBits.One);
                _serialPort.Open();

                if (_serialPort.IsOpen)
                {
                    var stream = _serialPort.BaseStream;
                    _reader = new StreamReader(stream, Encoding.ASCII);
                    _writer = new StreamWriter(stream, Encoding.ASCII);

                    ReadThread = new Thread(SerialReadData)
                    {
                        IsBackground = true
                    };

                    Reading = true;
                    ReadThread.Start();

                    UpdateConnectionState(ConnectionState.Connected);
                    ReportMessage(string.Format("successfully connected to serial port {0} at baud {1}.",
                        SerialPortName, BaudRate));
                    return true;
                }
            }
            catch (Exception ex)
            {
                ReportMessage("Serial connection failed: " + ex.Message, LogLevel.Error);
            }

            UpdateConnectionState(ConnectionState.Disconnected);
            return false;
        }

        /// <summary>
        /// Reading is cleared before the port closes, so the exception that closing causes in a
        /// blocked ReadLine is ignored by the read loop.
        /// </summary>
        public override void Disconnect()
        {
            Reading = false;
            if (_serialPort != null && _serialPort.IsOpen)
                _serialPort.Close();

            if (_reader != null)
                _reader.Dispose();

            UpdateConnectionState(ConnectionState.Disconnected);
            ReportMessage("Successfully disconnected from serial port.");
        }

        #endregion

        /// <summary>
        /// A null line is skipped. An exception while Reading is still true is reported, triggers
        /// Disconnect and ends the thread. After Disconnect, exceptions are ignored and the loop
        /// exits at its condition.
        /// </summary>
        private void SerialReadData(object unused)
        {
            while (Reading)
            {
                try
                {
                    var response = _reader.ReadLine();

                    if (response == null)
                        continue;

                    //clean up string
                    response = response.Replace("\0", "").Replace("\b", "");

                    RaiseOnNewDataReady(new OnTextEventArgs(response));
                }
                catch (Exception ex)
                {
                    if (!Reading)
                        continue;

                    ReportMessage(ex.Message, LogLevel.Error);
                    Disconnect();
                    break;
                }
            }
        }
    }
}
