/*
 * Declares two uint-based enums with no named values, so their only values come from casting a
 * uint.
 */
namespace Witness.Framework.Interfaces.TcpNetworkData
{
    public enum TcpNetworkDataMessageType : uint
    {
    }

    public enum TcpNetworkXmlMessageType : uint
    {
    }
}
