using System;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Common.Events;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using YAXLib;

namespace Witness.Canary.Common.Common
{
    /// <summary>
    /// Base for server plugins: reports messages through an event and loads or saves its settings
    /// as XML via the plugin server.
    /// </summary>
    public abstract class CanaryPlugin : ICanaryPlugin
    {
        protected ICanaryPluginServer Server;

        protected Guid UniqueId;

        /// <summary>
        /// Must be set by the derived class before GetPluginConfig or UpdatePluginConfig, since the
        /// serializer is built from it.
        /// </summary>
        protected Type TypeOfConfig;

        protected Object PluginConfig;

        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        protected CanaryPlugin(IPluginParameter pluginParameter)
        {
            Server = pluginParameter.PluginServer;
            UniqueId = Guid.Empty;
            PluginConfig = null;
        }

        public virtual string Name
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Key under which the settings are stored; overriding it changes which stored settings are
        /// read and written.
        /// </summary>
        protected virtual string ConfigName
        {
            get { return GetType().Name; }
        }

        public virtual void Start()
        {
            ReportMessage(Name + " started.");
        }

        public virtual void Stop()
        {
            ReportMessage(Name + " stopped.");
        }

        #region Server event handlers

        /// <summary>
        /// Handles the server's OnNewTrack event; a derived plugin that sends tracks overrides it
        /// and subscribes it in Start.
        /// </summary>
        protected virtual void OnNewTrackHandler(object sender, OnNewTrackEventArgs e)
        {
        }

        /// <summary>
        /// Handles the server's OnAlarmChange event; a derived plugin that sends alarms overrides
        /// it and subscribes it in Start.
        /// </summary>
        protected virtual void OnAlarmChangeHandler(object sender, OnAlarmChangeEventArgs e)
        {
        }

        /// <summary>
        /// Handles the server's OnNewCameraStatus event; a derived plugin that sends camera
        /// statuses overrides it and subscribes it in Start.
        /// </summary>
        protected virtual void OnNewCameraStatusHandler(object sender, OnNewCameraStatusEventArgs e)
        {
        }

        /// <summary>
        /// Handles the server's OnModuleInfoStatusUpdated event; a derived plugin that sends
        /// module statuses overrides it and subscribes it in Start.
        /// </summary>
        protected virtual void OnModuleInfoStatusHandler(object sender, ModuleInfoStatusEventArgs e)
        {
        }

        #endregion

        protected void ReportMessage(string message, LogLevel level = LogLevel.Info)
        {
            ReportMessage(this, message, level);
        }

        /// <summary>
        /// Every message is prefixed with Name, for example "MyPlugin: started.".
        /// </summary>
        protected void ReportMessage(object sender, string message, LogLevel level = LogLevel.Info)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(sender, new OnTextMessageEventArgs(Name + ": " + message, level));
            }
        }

        /// <summary>
        /// On a server error or empty settings, PluginConfig keeps its previous value, which is
        /// null unless already loaded.
        /// </summary>
        protected void GetPluginConfig()
        {
            var config = "";
            try
            {
                config = Server.GetPluginConfig(ConfigName);
            }
            catch (Exception e)
            {
                ReportMessage("GetPluginConfig: " + e.Message, LogLevel.Fatal);
            }
            if (string.IsNullOrEmpty(config))
            {
                return;
            }
            PluginConfig = GetConfigFromString(config);
        }

        /// <summary>
        /// Failures are logged as Fatal and not rethrown, so callers cannot tell whether the
        /// save succeeded.
        /// </summary>
        protected void UpdatePluginConfig(IPluginConfig config)
        {
            try
            {
                Server.UpdatePluginConfig(ConfigName, GetStringFromConfig(config));
            }
            catch (Exception e)
            {
                ReportMessage("UpdatePluginConfig: " + e.Message, LogLevel.Fatal);
            }
        }

        private Object GetConfigFromString(string config)
        {
            // With DoNotThrow, malformed XML does not raise here, so the result may be a partly
            // filled object.
            var serializer = new YAXSerializer(TypeOfConfig, YAXExceptionHandlingPolicies.DoNotThrow, YAXExceptionTypes.Ignore, YAXSerializationOptions.DontSerializeNullObjects);
            if (string.IsNullOrEmpty(config))
            {
                return null;
            }
            return serializer.Deserialize(config);
        }

        private string GetStringFromConfig(Object config)
        {
            var serializer = new YAXSerializer(TypeOfConfig, YAXExceptionHandlingPolicies.DoNotThrow, YAXExceptionTypes.Ignore, YAXSerializationOptions.DontSerializeNullObjects);
            return serializer.Serialize(config);
        }
    }
}
