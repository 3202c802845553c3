/*
 * Identity and address of an RPC client, with its application type held as a plain int.
 */
namespace Witness.Framework.Core.Protobuf.Interfaces.Network.Rpc
{
	public interface IProtobufRpcClientDetails
    {
        string UniqueId { get; set; }
        string IPAddress { get; set; }
        string Hostname { get; set; }
        int AppType { get; set; }
	}
}
