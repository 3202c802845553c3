/*
 * Concrete ICD message type that adds no members to ICanaryICDMessage.
 */
namespace Witness.Canary.Common.Common
{
    using Witness.Canary.Common.Interfaces;

    public class CanaryICDMessage : ICanaryICDMessage
    {
    }
}
