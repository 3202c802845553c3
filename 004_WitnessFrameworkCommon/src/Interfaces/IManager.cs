/*
 * Contract for components that accept an updated module configuration object.
 */
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Interfaces
{
    public interface IManager
    {
        void UpdateConfiguration(IModuleConfig moduleConfig);
    }
}
