/*
 * Base class for client-side plugins. At construction it takes the server from the plugin
 * parameter, and it sends log text and incoming data to that server, while connection changes go
 * out through OnConnectionStateChanged instead. Start and Stop only log the plugin's type name,
 * and Connect and Disconnect only raise the state event. Derived classes override these to do the
 * real work and call the base.
 */
using System;
using System.Collections.Generic;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Canary.Common.Common
{
    public abstract class CanaryClientPlugin : ICanaryClientPlugin
    {
        protected readonly ICanaryClientPluginServer Server;
        protected readonly Guid UniqueId;

        public event EventHandler<OnConnectionStateChangeEventArgs> OnConnectionStateChanged;

        public CanaryClientPlugin(IClientPluginParameter pluginParameter)
        {
            Server = pluginParameter.PluginServer;
            UniqueId = new Guid();
        }

        public virtual void Start()
        {
            ReportMessage(Name + " started.");
        }

        public virtual void Stop()
        {
            ReportMessage(Name + " stopped.");
        }

        public IEnumerable<string> MessageTypes { get; protected set; }

        /// <summary>
        /// Name is the runtime type name, so a derived class SerialPlugin logs "SerialPlugin
        /// started.".
        /// </summary>
        public string Name
        {
            get { return GetType().Name; }
        }

        public object SettingsControl { get; protected set; }

        public virtual void Connect()
        {
            SetConnectionState(ConnectionState.Connecting);
        }

        public virtual void Disconnect()
        {
            SetConnectionState(ConnectionState.Disconnected);
        }

        /// <summary>
        /// By default there is no data for any message type and null is returned, and SendMessage
        /// below reports success without sending anything.
        /// </summary>
        public virtual string GetMessageData(string msgType)
        {
            return null;
        }

        public virtual bool SendMessage(string data)
        {
            return true;
        }


        protected void ReportMessage(string msg, LogLevel level = LogLevel.Info)
        {
            Server.ReportMessage(msg, level);
        }

        protected void ReportIncomingData(string msg ,MessageDataType msgType)
        {
            Server.ReportIncomingData(msg, msgType);
        }

        /// <summary>
        /// The event is raised only when a handler is subscribed; with no handlers the state change
        /// is dropped silently.
        /// </summary>
        protected virtual void SetConnectionState(ConnectionState state)
        {
            if (OnConnectionStateChanged != null)
            {
                OnConnectionStateChanged(this, new OnConnectionStateChangeEventArgs(state));
            }
        }
    }
}
