/*
 * Supplies the plugin's settings, with constructor defaults used when no saved config exists:
 * buffered output of all tracks, a pump interval of 500, tracks every 1000 ms in reports of at
 * most 10, and radar status every 60 s.
 */
using Witness.Canary.Common.Enums;
using Witness.Canary.Common.Interfaces;

namespace Witness.Plugin.ICD100Interface
{
    public class PluginConfig : IPluginConfigICD100
    {
        public int HeartbeatInterval { get; set; } 
        public Canary.Common.Enums.CanaryTrackOutputMode TrackOutputMode { get; set; }
        public int PumpTimerInterval { get; set; }
        public int TrackTransmitInterval { get; set; }
        public int StatusTransmitIntervalSecs { get; set; } 
        public bool SendRegularHealthStatus { get; set; } 
        public bool BufferTrackOutput { get; set; }
        public int MaxTracksPerMessage { get; set; }
        public Canary.Common.Config.TcpServer TcpServer { get; set; }
        public Canary.Common.Config.UdpServer UdpServer { get; set; }

        public PluginConfig()
        {
            BufferTrackOutput = true;
            TcpServer = new Canary.Common.Config.TcpServer();
            // Only UDP is switched on here; the TCP server keeps the Enabled value from its own
            // constructor.
            UdpServer = new Canary.Common.Config.UdpServer {Enabled = true};
            PumpTimerInterval = 500;
            TrackTransmitInterval = 1000;
            HeartbeatInterval = 10;
            StatusTransmitIntervalSecs = 60;
            MaxTracksPerMessage = 10;
            SendRegularHealthStatus = true;
            TrackOutputMode = CanaryTrackOutputMode.All;
        }
    }
}
