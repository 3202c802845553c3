using System;

using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    ///     Tracker sent track distribution data - supports multicast
    /// </summary>
    public interface IProcessedDistributionConfig : ICloneable
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IProcessedDistributionConfig"/> is active.
        /// </summary>
        /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
        bool Active { get; set; }

        /// <summary>
        ///     how to connect to this multicast
        /// </summary>
        string Address { get; set; }

        /// <summary>
        ///     Is this enabled for the current module?
        /// </summary>
        bool Available { get; set; }

        /// <summary>
        ///     Debug flags
        /// </summary>
        int Debug { get; set; }

        /// <summary>
        ///     The format.
        /// </summary>
        int Format { get; set; }

        /// <summary>
        ///     The port.
        /// </summary>
        int Port { get; set; }

        /// <summary>
        ///     The source.
        /// </summary>
        DistSource Source { get; set; }

        /// <summary>
        /// Time-to-live for multicast packets, which limits how many router hops they pass.
        /// </summary>
        int TTL { get; set; }

        /// <summary>
        /// Enable the send of processed distribution to have an LUT applied. Used to sqrt the data in order to reduce the Root CVR.
        /// </summary>
        bool ProcessedLUTActive { get; set; }

        /// <summary>
        /// Scaling factor to apply to the sqrt of every value in the processed distribution data
        /// </summary>
        int ProcessedLUTGain { get; set; }
    }
}
