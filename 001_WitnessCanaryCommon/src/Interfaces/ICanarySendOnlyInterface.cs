namespace Witness.Canary.Common.Interfaces
{
    /// <summary>
    /// Interface for services that only send messages
    /// </summary>
    public interface ICanarySendOnlyInterface : ICanaryExternalInterface
    {
        /// <summary>
        /// Sends a message across the connected interface.
        /// </summary>
        /// <param name="message">A string value to send across the interface.</param>
        /// <returns>True if the send operation succeed otherwise False.</returns>
        bool SendMessage(string message);
    }
}
