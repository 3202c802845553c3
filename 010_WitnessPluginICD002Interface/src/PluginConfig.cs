/*
 * Settings for this plugin, read from an ICD002Interface XML element. The constructors set
 * defaults that stay in place for any value the XML leaves out; for example, a config with no
 * TcpServer element still has Port 50003 and Enabled true. HeartbeatInterval exists on the class
 * only, so code holding IPluginConfigICD002 cannot read it.
 */
using Witness.Canary.Common.Interfaces;

namespace Witness.Plugin.ICD002Interface
{
    public interface IPluginConfigICD002 : IPluginConfig
    {
        int PumpTimerInterval { get; set; }
        TcpXmlServer TcpServer { get; set; }
        int AlarmResponseTimeout { get; set; }
        int AlarmQueueCheckInterval { get; set; }
        int AlarmQueueMaxRetries { get; set; }
        uint SystemId { get; set; }
        int StatusReportTransmissionIntervalSecs { get; set; }
    }

    [System.Xml.Serialization.XmlRoot("ICD002Interface")]
    public class PluginConfig : IPluginConfigICD002
    {
        public int PumpTimerInterval { get; set; }
        public TcpXmlServer TcpServer { get; set; }
        public int HeartbeatInterval { get; set; }
        public int AlarmResponseTimeout { get; set; }
        public int AlarmQueueCheckInterval { get; set; }
        public int AlarmQueueMaxRetries { get; set; }
        public uint SystemId { get; set; }
        public int StatusReportTransmissionIntervalSecs { get; set; }

        public PluginConfig()
        {
            TcpServer = new TcpXmlServer();
            PumpTimerInterval = 500;
            HeartbeatInterval = 60;
            AlarmResponseTimeout = 30;
            AlarmQueueCheckInterval = 1;
            AlarmQueueMaxRetries = 0;
            SystemId = 1;
            StatusReportTransmissionIntervalSecs = 0;
        }
    }

    public class TcpXmlServer
    {
        [System.Xml.Serialization.XmlAttribute()]
        public bool Enabled { get; set; }
        [System.Xml.Serialization.XmlAttribute()]
        public int Port { get; set; }
        /// <summary>
        /// Enabled and Port are read as attributes of the TcpServer element, not as child elements.
        /// </summary>
        public TcpXmlServer()
        {
            Port = 50003;
            Enabled = true;
        }
    }
}
