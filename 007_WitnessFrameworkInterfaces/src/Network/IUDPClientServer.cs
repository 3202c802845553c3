namespace Witness.Framework.Interfaces.Network
{
    /// <summary>
    /// Sends and receives UDP datagrams.
    /// </summary>
    public interface IUDPClientServer
    {
    }
}
