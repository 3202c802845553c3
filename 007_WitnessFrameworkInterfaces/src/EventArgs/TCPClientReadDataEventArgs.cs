/*
 * Pairs the received bytes with the connection handler they came from, so a handler subscribed to
 * several connections can tell them apart.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    /// <summary>
    /// Data read from a TCP client.
    /// </summary>
    public class TCPClientReadDataEventArgs : System.EventArgs
    {
        public TCPClientReadDataEventArgs(Network.ITCPClientConnectionHandler client, byte[] data)
        {
            Client = client;
            // The array is kept by reference, not copied, so later changes to it by the sender
            // show here.
            Data = data;
        }

        public Network.ITCPClientConnectionHandler Client { get; private set; }

        public byte[] Data { get; private set; }
    }
}
