/*
 * Carries the plugin server that CanaryPlugin's constructor stores as Server.
 */
using Witness.Canary.Common.Interfaces;

namespace Witness.Canary.Common.Common
{
    public class PluginParameter : IPluginParameter
    {
        public ICanaryPluginServer PluginServer { get; set; }
    }
}
