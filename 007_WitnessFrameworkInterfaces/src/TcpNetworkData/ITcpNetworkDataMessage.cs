namespace Witness.Framework.Interfaces.TcpNetworkData
{
    /// <summary>
    /// A typed message sent to a TCP client; RawData is its wire form.
    /// </summary>
    public interface ITcpNetworkDataMessage : IRawData
    {
        TcpNetworkDataMessageType MessageType { get; }
    }
}
