/*
 * Adds a NewMessage event for received text to the send-only interface.
 */
namespace Witness.Canary.Common.Interfaces
{
    using System;
    using Witness.Framework.Common.Events;

    public interface ICanarySendRecieveInterface : ICanarySendOnlyInterface
    {
        event EventHandler<OnTextEventArgs> NewMessage;
    }
}
