/*
 * Carries the client plugin server that CanaryClientPlugin's constructor reads.
 */
using Witness.Canary.Common.Interfaces;

namespace Witness.Canary.Common.Common
{
    public class ClientPluginParameter : IClientPluginParameter
    {
        public ICanaryClientPluginServer PluginServer { get; set; }
    }
}
