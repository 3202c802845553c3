namespace Witness.Canary.Common.Interfaces
{
    /// <summary>
    /// Message data types used when posting messages back to a client plugin, this
    /// is a common structure shared across a client application and all plugins. 
    /// </summary>
    public enum MessageDataType
    {
        /// <summary>
        /// Represents data which has come into the Canary Server. For example, a Track or an Alarm.
        /// </summary>
        Incoming = 0x00,

        /// <summary>
        /// Represents a hearbeat initiated by the Winess Pentimento Plugin Server to keep a connection alive.
        /// </summary>
        Heartbeat = 0x01
    }
}
