using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Witness.Framework.Interfaces.Enums;
using Witness.Plugin.ICD002Interface.Interface;
using EventArgs = Witness.Framework.Interfaces.EventArgs;
using LogLevel = Witness.Framework.Interfaces.Enums.LogLevel;

namespace Witness.Plugin.ICD002Interface
{
    public class ClientConnectionHandler : IClientConnectionHandler
    {
        private readonly TcpClient _client;
        private readonly Thread _readThread;
        private readonly AutoResetEvent _newDataEvent = new AutoResetEvent(false);
        private readonly object _disposeLock = new object();

        public bool IsReading { get; private set; }
        private byte[] _readBuffer;
        private byte[] _writeBuffer;

        public ClientConnectionHandler(TcpClient client)
        {
            _client = client;
            Id = Guid.NewGuid();
            _readThread = new Thread(ReadXmlData)
            {
                IsBackground = true
            };
            IsReading = true;
            _readThread.Start();
        }

        public string ClientIPAddress { get { return ((System.Net.IPEndPoint)_client.Client.RemoteEndPoint).Address.ToString(); } }
        public Guid Id { get; private set; }
        public event EventHandler<ClientReadDataArgs> OnNewClientData;
        public event EventHandler<System.EventArgs> OnNewClientHeartbeat;
        public event EventHandler<EventArgs.ClientIOErrorEventArgs> OnIOError;

        public void SendData(XDocument xml)
        {
            if (_client == null)
                return;
            if (!_client.Connected)
                return;
            var bytes = Encoding.ASCII.GetBytes(xml.ToString(SaveOptions.DisableFormatting).Replace("utf-8", "us-ascii"));
            var stream = _client.GetStream();

            lock (this)
            {
                if (_writeBuffer == null || _writeBuffer.Length < bytes.Length + 1)
                    _writeBuffer = new byte[bytes.Length + 1];
                _writeBuffer[0] = 0x02;//STX
                Array.Copy(bytes, 0, _writeBuffer, 1, bytes.Length);
                stream.Write(_writeBuffer, 0, bytes.Length+1);
                _writeBuffer[0] = 0x03;//ETX
                stream.Write(_writeBuffer, 0, 1);
            }
        }

        public void SendData(byte[] bytes)
        {
            if (_client == null)
                return;
            if (!_client.Connected)
                return;
            var stream = _client.GetStream();

            lock (this)
            {
                if (_writeBuffer == null || _writeBuffer.Length < bytes.Length + 1)
                    _writeBuffer = new byte[bytes.Length + 1];
                _writeBuffer[0] = 0x02;//STX
                Array.Copy(bytes, 0, _writeBuffer, 1, bytes.Length);
                stream.Write(_writeBuffer, 0, bytes.Length + 1);
                _writeBuffer[0] = 0x03;//ETX
                stream.Write(_writeBuffer, 0, 1);
            }
        }

        public void Disconnect()
        {
            if (_readThread != null)
                IsReading = false;

            if(_client != null)
            {
                try
                {
                    _client.GetStream().Close(1000);
                    if (_client.Connected)
                        _client.Close();
                }
                catch (Exception ex)
                {

                    OnIOError(this, new EventArgs.ClientIOErrorEventArgs(ex.Message, LogLevel.Error, false));
                }
            }
        }

        public void Dispose()
        {
            lock (_disposeLock)
            {
                // Ends the reader, which then releases its wait handle.
                IsReading = false;
                if (_client != null)
                {
                    _client.Close();
                    _client.Client.Dispose();
                }
            }
        }


        private void ReadXmlData()
        {
            int byteIndex = 0, readBytes = 0;
            TcpClient client;
            Stream stream;

            var xmlBuilder = new StringBuilder();
            // A message whose stop byte has not come yet goes on in the next read.
            var inMessage = false;

            Byte startChr = 0x02;
            Byte stopChr = 0x03;

            while (IsReading)
            {
                if (!IsReading)
                    break;//break if the thread has been asked to stop, do not attempt to read as it may be trying to shut down.
                var ms = 0;
                bool exitWhenComplete = false;
                do
                {
                    if (!IsReading)
                        break; //break if the thread has been asked to stop, do not attempt to read as it may be trying to shut down.
                    if (_client != null && _client.Connected)
                    {
                        stream = _client.GetStream();
                        if (stream.CanRead)
                        {
                            client = _client;
                            if (client != null && client.Available > 0)
                            {
                                lock (this)
                                {
                                    var available = client.Available;
                                    if (_readBuffer == null || _readBuffer.Length != available)
                                        _readBuffer = new byte[available];
                                    readBytes = client.GetStream().Read(_readBuffer, 0, _readBuffer.Length);
                                }
                                byteIndex = 0;
                                //fetch each bit
                                while (exitWhenComplete == false && byteIndex < readBytes)
                                {
                                    //test for start bit
                                    while (!inMessage && _readBuffer[byteIndex] != startChr && byteIndex < readBytes - 1) //while not the start of a new message;
                                    {
                                        byteIndex++;
                                    }
                                    //nothing left after this byte in the received data
                                    if (!inMessage && byteIndex + 1 >= readBytes)
                                        break;
                                    //test for next byte being another start
                                    if (inMessage || _readBuffer[byteIndex + 1] != startChr)//its an error, continue on
                                    {
                                        //test for end bit to make sure my start test has been correct
                                        if (!inMessage)
                                            byteIndex++;
                                        //while not end of message, up to the last byte read
                                        while (byteIndex < readBytes && _readBuffer[byteIndex] != stopChr)
                                        {
                                            xmlBuilder.Append(Convert.ToChar(_readBuffer[byteIndex]));
                                            byteIndex++;
                                        }
                                        //the stop byte completes the message, which is handed on below
                                        exitWhenComplete = byteIndex < readBytes;
                                        inMessage = !exitWhenComplete;
                                    }
                                    else //else bad start, loop again
                                        byteIndex++; 
                                }
                            }
                            else if (client != null && !client.Connected)
                            {
                                //Client Lost Connection
                                OnIOError(this, new EventArgs.ClientIOErrorEventArgs("The TCP client was detected as disconnected", LogLevel.Error));
                                IsReading = false;
                                break;
                            }
                        }
                        else
                            exitWhenComplete = !TcpIOExtensions.IsConnected(_client.Client);
                    }
                    else
                    {
                        //the client is closed: reading ends
                        exitWhenComplete = true;
                        IsReading = false;
                    }

                    if (!exitWhenComplete)
                    {
                        _newDataEvent.WaitOne(100);//Will receive signal if got new data from server as it was sleeping, or will wake itself after 100 milliseconds.
                        ms += 100;
                    }
                } while(IsReading && !exitWhenComplete);
                if(!exitWhenComplete && ms>0)
                    Thread.Sleep(ms);//If it did not need to sleep above, then sleeping now
                if (xmlBuilder.Length > 0)
                {
                    try
                    {
                        if (OnNewClientData != null)
                            OnNewClientData(this, new ClientReadDataArgs(xmlBuilder.ToString()));
                    }
                    catch (Exception ex)
                    {
                        OnIOError(this, new EventArgs.ClientIOErrorEventArgs("Error processing TCP received data. " + ex.Message, LogLevel.Error));
                    }
                    xmlBuilder.Clear();
                }
            }
            _newDataEvent.Dispose();
        }
    }
}
