namespace Witness.Canary.Common.Interfaces
{
    using System;
    using Witness.Framework.Common.Events;

    /// <summary>
    /// Represents any of the supported Client interface types as defined by the Canary,
    /// these types are:
    /// 
    /// - TCP
    /// - UDP
    /// - Serial
    /// 
    /// </summary>
    public interface ICanaryExternalInterface
    {
        /// <summary>
        /// Occurs when an IO Error occurs, utilise this event handler to report the error to a user.
        /// An implementing class is responsible for handling or reporting the error back up the chain.
        /// </summary>
        event EventHandler<OnExceptionEventArgs> OnIOError;

        /// <summary>
        /// Connects all necessary services to allow communication across this interface
        /// </summary>
        /// <returns>A boolean value indicating success or not</returns>
        bool Connect();

        /// <summary>
        /// Disconnects the services listening on this service.
        /// </summary>
        void Disconnect();
    }
}
