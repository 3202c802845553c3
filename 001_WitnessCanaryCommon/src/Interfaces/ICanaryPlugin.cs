/*
 * Plugin contract that joins IProcess and IModuleBase and adds a read-only Name.
 */
namespace Witness.Canary.Common.Interfaces
{
    using Witness.Framework.Interfaces;
    using Witness.Framework.Interfaces.Enums;

    public interface ICanaryPlugin : IProcess, IModuleBase
    {
        string Name { get; }
    }
}
