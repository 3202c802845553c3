using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    /// <summary>
    /// A datagram received, and the local end point it arrived on.
    /// </summary>
    public class UDPClientReadDataEventArgs : System.EventArgs
    {
        public UDPClientReadDataEventArgs(IRawData data, System.Net.IPEndPoint endPoint)
        {
            Data = data;
            EndPoint = endPoint;
        }

        public IRawData Data { get; private set; }

        public System.Net.IPEndPoint EndPoint { get; private set; }
    }
}
