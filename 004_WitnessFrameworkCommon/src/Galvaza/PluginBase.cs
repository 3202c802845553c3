/*
 * Loads a plugin configuration of type T from a central store that subclasses supply and
 * deserializes it from XML with YAXLib. When the store has nothing under the given name, it writes
 * a default-built T back. Each instance gets a new UniqueId when it is constructed.
 */
using System;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    public abstract class PluginBase<T> where T : class, new()
    {
        protected Guid UniqueId { get; set; }
        protected PluginBase() => this.UniqueId = Guid.NewGuid();

        /// <summary>
        /// Gets plugin configuration information, writes it if plugin
        /// configuration does not exist yet
        /// </summary>
        /// <returns>Plugin module configuration</returns>
        protected T GetPluginConfig(string name)
        {
            // Deserialization runs before the empty check. An empty string gives a new T, and that
            // default object is serialized and stored under the name before it is returned.
            var config = this.GetCentralConfig(name);
            var pluginConfig = this.GetConfigFromString(config);
            if (string.IsNullOrEmpty(config))
            {
                //no config yet on conf, write it
                //in default format
                this.UpdateCentralConfig(name, this.GetStringFromConfig(pluginConfig));
            }
            return pluginConfig;
        }

        protected abstract string GetCentralConfig(string name);

        protected abstract void UpdateCentralConfig(string name, string config);

        private T GetConfigFromString(string config)
        {
            // The serializer is set not to throw and to ignore errors, and it leaves null members
            // out when it writes.
            var s = new YAXSerializer(typeof(T),
                YAXExceptionHandlingPolicies.DoNotThrow,
                YAXExceptionTypes.Ignore,
                YAXSerializationOptions.DontSerializeNullObjects);


            if (string.IsNullOrEmpty(config))
            {
                var newObj = new T();
                return newObj;
            }

            return (T)s.Deserialize(config);
        }

        private string GetStringFromConfig(T config)
        {
            var s = new YAXSerializer(typeof(T),
                YAXExceptionHandlingPolicies.DoNotThrow,
                YAXExceptionTypes.Ignore,
                YAXSerializationOptions.DontSerializeNullObjects);

            return s.Serialize(config);
        }
    }
}
