namespace Witness.Framework.Interfaces.Network
{
    /// <summary>
    /// Receives syslog datagrams.
    /// </summary>
    public interface ISyslogServer
    {
    }
}
