using System;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Interfaces.Network
{
    /// <summary>
    /// Sends and receives UDP datagrams.
    /// </summary>
    public interface IUDPClientServer
    {
        void Start();

        void Stop();

        void SendData(IRawData data);

        event EventHandler<UDPClientReadDataEventArgs> OnNewData;
    }
}
