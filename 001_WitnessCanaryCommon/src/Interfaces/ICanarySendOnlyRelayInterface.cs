/*
 * Send-only Ethernet interface whose SendMessage takes a bool array instead of text.
 */
namespace Witness.Canary.Common.Interfaces
{
    public interface ICanarySendOnlyRelayInterface : IEthernetConnection, ICanaryExternalInterface
    {
        bool SendMessage(bool[] ra);
    }
}
