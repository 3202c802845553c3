/*
 * Settable holder for the ICanaryPluginServer that a plugin is given.
 */
namespace Witness.Canary.Common.Interfaces
{
    public interface IPluginParameter
    {
        ICanaryPluginServer PluginServer { get; set; }
    }
}
