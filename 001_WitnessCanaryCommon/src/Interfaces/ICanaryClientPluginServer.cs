namespace Witness.Canary.Common.Interfaces
{
    using System;
    using System.Collections.Generic;

    using Witness.Framework.Interfaces;
    using Witness.Framework.Interfaces.EventArgs;
    using Witness.Framework.Interfaces.Enums;

    /// <summary>
    /// Hosts client plugins: loads them, starts and stops them by name and relays data and log
    /// messages to them.
    /// </summary>
    public interface ICanaryClientPluginServer
    {
        /// <summary>
        /// Occurs when a message is reported by a module.
        /// </summary>
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        /// <summary>
        /// Occurs when the Plugin server has finished loading all plugins.
        /// </summary>
        event EventHandler OnPluginsLoaded;

        /// <summary>
        /// Occurs when new data is sent via the ReportIncomingData method. 
        /// This will occur in between clients sending data and when the PluginServer
        /// has received new data.
        /// </summary>
        event EventHandler<OnMessageDataEventArgs> OnNewDataMessage;

        void LoadModules();

        /// <summary>
        /// The name is expected to be one of those returned by GetPluginNames after LoadModules.
        /// </summary>
        ICanaryClientPlugin StartModule(string name);

        void StopModule(ICanaryClientPlugin plugin);

        IEnumerable<string> GetPluginNames();

        void ReportMessage(string msg, LogLevel level = LogLevel.Info);

        /// <summary>
        /// Raises OnNewDataMessage, tagged as incoming data or a heartbeat.
        /// </summary>
        void ReportIncomingData(string data, MessageDataType msgType);
    }
}
