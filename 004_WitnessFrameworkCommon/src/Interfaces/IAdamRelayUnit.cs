/*
 * Describes a networked relay unit by address, port, timeouts and ids, and maps its local relay
 * and input indexes to global indexes.
 */
using System;

namespace Witness.Framework.Common.Interfaces
{
    public interface IAdamRelayUnit
    {
        string ModuleName { get; set; }
        int IndexId { get; set; }
        int Port { get; set; }
        string IPAddress { get; set; }
        int ConnectionTimeout { get; set; }
        int ReadWriteTimeout { get; set; }
        Guid UniqueId { get; set; }

        int GetGlobalRelayIndex(int localIndex);
        int GetGlobalDiIndex(int localIndex);

    }
}
