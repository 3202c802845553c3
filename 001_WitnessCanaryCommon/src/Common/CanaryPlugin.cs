using System;
using Witness.Canary.Common.Interfaces;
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

        protected void ReportMessage(string message, LogLevel level = LogLevel.Information)
        {
            ReportMessage(this, message, level);
        }

        /// <summary>
        /// Every message is prefixed with Name, for example "MyPlugin: started.".
        /// </summary>
        protected void ReportMessage(object sender, string message, LogLevel level = LogLevel.Information)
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
                ReportMessage("GetPluginConfig: " + e.Message, LogLevel.Critical);
            }
            if (string.IsNullOrEmpty(config))
            {
                return;
            }
            PluginConfig = GetConfigFromString(config);
        }

        /// <summary>
        /// Failures are logged as Critical and not rethrown, so callers cannot tell whether the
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
                ReportMessage("UpdatePluginConfig: " + e.Message, LogLevel.Critical);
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
