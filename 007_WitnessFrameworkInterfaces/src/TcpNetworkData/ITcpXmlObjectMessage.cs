namespace Witness.Framework.Interfaces.TcpNetworkData
{
    /// <summary>
    /// An XML object with its type, as carried in a TCP message payload.
    /// </summary>
    public interface ITcpXmlObjectMessage
    {
    }
}
