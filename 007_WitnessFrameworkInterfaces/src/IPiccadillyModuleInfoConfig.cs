#region References

using System;

#endregion

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IPiccadillyModuleInfoConfig
    /// </summary>
    public interface IPiccadillyModuleInfoConfig : ICloneable
    {
        /// <summary>
        /// Gets or sets the start of time when no connection check is done (in mS)
        /// </summary>
        /// <value>The connection start time.</value>
        int ConnectionCheckStartupWaitTime { get; set; }

        /// <summary>
        /// Gets or sets the connection check time (in mS).
        /// </summary>
        /// <value>The connection check time.</value>
        int ConnectionCheckTime { get; set; }

        /// <summary>
        /// Gets or sets the connection status warning timeout (in mS).
        /// </summary>
        /// <value>The connection status warning.</value>
        int ConnectionStatusWarningTime { get; set; }

        /// <summary>
        /// Gets or sets the connection status offline timeout (in mS).
        /// </summary>
        /// <value>The connection status offline time.</value>
        int ConnectionStatusOfflineTime { get; set; }

    }
}
