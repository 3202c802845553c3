/*
 * Runs one TCP client connection that exchanges framed UTF-8 XML messages, each preceded by a
 * 4-byte length header passed through Utility.SwapInt32 on both send and receive. A background
 * thread, created by the constructor and launched by Start, reads frames in a loop and raises
 * OnNewClientData with the decoded text, or OnNewClientHeartbeat for a non-positive length. A read
 * failure raises OnIOError and then disconnects. The volatile _read flag is shared between the
 * read loop and Disconnect, and writes from several callers are serialised through _writeLock.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Plugin.ICD002Interface.Interface;

namespace Witness.Plugin.ICD002Interface
{
	public class ClientConnectionHandler : IDisposable, IClientConnectionHandler
	{
		private const int HeaderLength = 4;
		private const int ReadChunkSize = 8192;
		private TcpClient _client;
		private NetworkStream _clientStream;
		/// <summary>
		/// Polled by the read loop and cleared by Disconnect from other threads. It is set in the
		/// constructor, so IsReading is true even before Start runs.
		/// </summary>
		private volatile bool _read = false;
		private readonly Thread _readThread;
		/// <summary>
		/// Serialises writes to the stream: the pump timer, the message queue worker and the accept
		/// callback all send, and their frames must not interleave.
		/// </summary>
		private readonly object _writeLock = new object();
		private bool _disposed;

		public bool IsReading { get { return _read; } }
		public string ClientIPAddress { get; private set; }
		public Guid Id { get; private set; }

		public event EventHandler<ClientReadDataArgs> OnNewClientData;
		public event EventHandler<EventArgs> OnNewClientHeartbeat;
		public event EventHandler<ClientIOErrorEventArgs> OnIOError;

		/// <summary>
		/// Creates no client, stream or thread, so Start does nothing.
		/// </summary>
		public ClientConnectionHandler()
		{
			Id = Guid.NewGuid();
		}

		public ClientConnectionHandler(TcpClient client)
		{
			Id = Guid.NewGuid();

			// With a null client, _read stays false and no read thread exists.
			if (client == null)
				return;

			_client = client;
			_clientStream = client.GetStream();

			var endpoint = _client.Client.RemoteEndPoint as IPEndPoint;
			if (endpoint != null)
				ClientIPAddress = endpoint.Address.ToString();

			//read thread, started by Start once the owner has subscribed
			_readThread = new Thread(ReadData) {IsBackground = true};
			_read = true;
		}

		/// <summary>
		/// Starts reading. The owner calls it once it has subscribed, so the first message a client
		/// sends is not read before anyone listens.
		/// </summary>
		public void Start()
		{
			if (_readThread != null)
				_readThread.Start();
		}

		public void SendData(XDocument xml)
		{
			var encoding = Encoding.UTF8;
			var bytes = encoding.GetBytes(xml.ToStringWithDeclaration());

			// The header counts UTF-8 bytes, not characters, because it is taken from the encoded
			// array.
			var transmitData = BitConverter.GetBytes(Utility.SwapInt32(bytes.Length));

			var data = new byte[transmitData.Length + bytes.Length];
			Buffer.BlockCopy(transmitData, 0, data, 0, transmitData.Length);
			Buffer.BlockCopy(bytes, 0, data, transmitData.Length, bytes.Length);

			lock (_writeLock)
			{
				_clientStream.Write(data, 0, data.Length);
			}
		}

		public void SendData(byte[] bytes)
		{
			lock (_writeLock)
			{
				// Sends the bytes as given, with no length header, so the caller must supply any
				// framing. Null or empty input is skipped.
				if (_clientStream != null && bytes != null && bytes.Length > 0)
					_clientStream.Write(bytes, 0, bytes.Length);
			}
		}

		public void Disconnect()
		{
			// Cleared before closing, so that when the blocked Read fails, the check after the
			// read loop sees false and does not call Disconnect a second time.
			_read = false;

			try
			{
				if (_clientStream != null)
					_clientStream.Close();

				if (_client != null)
					_client.Close();
			}
			finally
			{
				// Runs even if Close throws, so later calls still find no stream or client.
				_clientStream = null;
				_client = null;
			}
		}

		private void ReadData()
		{
			if (_clientStream == null)
				return;

			while (_read)
			{
				try
				{
					var bytesRead = 0;
					var headerBuffer = new byte[HeaderLength];

					while (bytesRead < HeaderLength)
					{
						var read = _clientStream.Read(headerBuffer, bytesRead, HeaderLength - bytesRead);
						if (read == 0)
							throw new EndOfStreamException();
						bytesRead += read;
					}

					int messageLength = Utility.SwapInt32(BitConverter.ToInt32(headerBuffer, 0));

					// A zero or negative length is a heartbeat, and no body bytes are read.
					if (messageLength > 0)
					{
						bytesRead = 0;
						// The buffer is capped at 8192 bytes. For example, a 20000-byte message
						// arrives as reads of up to 8192, 8192 and 3616 bytes, each appended to
						// the MemoryStream.
						var chunk = new byte[Math.Min(messageLength, ReadChunkSize)];
						string text;
						using (var message = new MemoryStream(chunk.Length))
						{
							while (bytesRead < messageLength)
							{
								var count = _clientStream.Read(chunk, 0, Math.Min(chunk.Length, messageLength - bytesRead));
								if (count == 0)
									throw new EndOfStreamException();
								message.Write(chunk, 0, count);
								bytesRead += count;
							}

							var encoding = Encoding.UTF8;
							// GetBuffer can be longer than the data written, so the stream's
							// Length bounds the decode.
							text = encoding.GetString(message.GetBuffer(), 0, (int)message.Length);
						}

						if (OnNewClientData != null)
							OnNewClientData(this, new ClientReadDataArgs(text));
					}
					else
					{
						if (OnNewClientHeartbeat != null)
							OnNewClientHeartbeat(this, new EventArgs());
					}

				}
				catch (Exception e)
				{
					// Any failure, including the end of the stream, ends the loop after reporting.
					ReportIOError("ReadData", e.Message);
					break;
				}
			}

			if (_read)
				Disconnect();
		}

		private void ReportIOError(string function, string message)
		{
			if (OnIOError != null)
				OnIOError(this, new ClientIOErrorEventArgs(function, message));
		}

		private void Dispose(bool disposing)
		{
			if (_disposed)
				return;

			if (disposing)
			{
				if (IsReading)
					Disconnect();

				// Matches only when Background is the thread's whole state, so a thread blocked in
				// a read (WaitSleepJoin as well) is not aborted here.
				if (_readThread != null && _readThread.ThreadState == ThreadState.Background)
					_readThread.Abort();

				if (_clientStream != null)
					_clientStream.Dispose();

				if (_client != null && _client.Connected)
					_client.Close();

				_clientStream = null;
				_client = null;
			}
			
			_disposed = true;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
