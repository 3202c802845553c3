namespace Witness.Canary.Common.Interfaces
{
    using System;
    using System.Collections.Generic;

    using Witness.Framework.Interfaces;
    using Witness.Framework.Interfaces.EventArgs;
    using Witness.Framework.Interfaces.Enums;

    /// <summary>
    /// Contract for a client-side plugin that connects to the canary service and exchanges typed
    /// messages.
    /// </summary>
    public interface ICanaryClientPlugin : IProcess
    {
        /// <summary>
        /// Gets the name of the plugin
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the settings control of the Client Plugin
        /// This can be any type, you will need to cast it in the client application
        /// once an instance of this interface has been created.
        /// </summary>
        object SettingsControl { get; }

        /// <summary>
        /// Gets the types of messages sent to and received from the Client Plugin.
        /// </summary>
        IEnumerable<string> MessageTypes { get; }

        /// <summary>
        /// Occurs when the state of the connection to the canary service 
        /// has changed.
        /// </summary>
        event EventHandler<OnConnectionStateChangeEventArgs> OnConnectionStateChanged;

        void Connect();

        void Disconnect();

        /// <summary>
        /// msgType is expected to be one of the names in MessageTypes.
        /// </summary>
        string GetMessageData(string msgType);

        /// <summary>
        /// Returns whether the data was sent.
        /// </summary>
        bool SendMessage(string data);
    }
}
