/*
 * Describes one module's state for serialisation: identity, connection status and a list of health
 * readings, plus Children of the same type, so modules can form a tree of any depth.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using System.Collections.Generic;

namespace Witness.Framework.Core.Protobuf.Interfaces.Health
{
    public interface IProtobufModuleInfo : IProtobuf
    {
        string UniqueId { get; set; }
        int SourceId { get; set; }
        string Name { get; set; }
        bool FirstTime { get; set; }
        bool Remove { get; set; }
        ConnectionStatus ConnectionStatus { get; set; }

        ulong Raised { get; set; }
        List<IProtobufHealthInfo> HealthInfos { get; set; }
        ModuleInfoType Type { get; set; }
        List<IProtobufModuleInfo> Children { get; set; }
    }
}
