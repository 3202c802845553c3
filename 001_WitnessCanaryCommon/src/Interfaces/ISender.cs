/*
 * Exposes a settable Sender value from the Common namespace.
 */
namespace Witness.Canary.Common.Interfaces
{
    using Witness.Canary.Common.Common;

    public interface ISender
    {
        Sender Sender { get; set; }
    }
}
