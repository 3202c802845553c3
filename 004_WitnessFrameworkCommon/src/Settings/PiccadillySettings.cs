/*
 * Holds the Piccadilly module settings as XML elements: the main and plugin configuration file
 * names, a core timer period in seconds, a priority, a product mode and an RPC port. The
 * constructor gives each of these a default. It also sets PiccadillySearchTimeout, which is not
 * declared here and so comes from BaseSettings.
 */
using System.Xml.Serialization;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Settings
{
    public class PiccadillySettings : BaseSettings
    {
        [XmlElement]
        public string ConfigFile { get; set; }

        [XmlElement]
        public string PluginConfigFile { get; set; }

        [XmlElement]
        public int CoreTimerSecs { get; set; }

        [XmlElement]
        public int Priority { get; set; }

        [XmlElement]
        public ProductMode ProductMode { get; set; }

        [XmlElement]
        public int RpcPort { get; set; }

        public PiccadillySettings()
        {
            ModuleName = "Piccadilly";

            ConfigFile = "Configuration.xml";
            PluginConfigFile = "PluginConfiguration.xml";
            PiccadillySearchTimeout = 5;
            // CoreTimerSecs is in seconds, so the default of 1 means one tick per second.
            CoreTimerSecs = 1;
            Priority = 0;
            ProductMode = ProductMode.None;
            RpcPort = 6317;
        }
    }
}
