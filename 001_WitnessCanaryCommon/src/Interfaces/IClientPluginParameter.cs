/*
 * Settable holder for the client plugin server that a client plugin uses.
 */
namespace Witness.Canary.Common.Interfaces
{
    public interface IClientPluginParameter
    {
        ICanaryClientPluginServer PluginServer { get; set; }
    }
}
