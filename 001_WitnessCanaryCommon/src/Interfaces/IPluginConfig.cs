namespace Witness.Canary.Common.Interfaces
{
    /// <summary>
    /// Common properties for an IPluginConfig.
    /// </summary>
    public interface IPluginConfig
    {
        /// <summary>
        /// Shared heartbeat setting for plugin configuration.
        /// </summary>
        int HeartbeatInterval { get; set; }
    }
}
