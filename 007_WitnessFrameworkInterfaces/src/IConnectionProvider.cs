using System;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Base for device connections; ConnectionType is read-only and fixed by the implementing type.
    /// </summary>
    public interface IConnectionProvider : IAuditable, IObjectBase, ICloneable
    {
        int Id { get; set; }

        string Name { get; set; }

        ConnectionProviderTypes ConnectionType { get; }

        /// <summary>
        ///     Gets or Sets the current status of this connection
        /// </summary>
        ConnectionStatus Status { get; set; }
    }
}
