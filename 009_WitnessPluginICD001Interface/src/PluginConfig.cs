/*
 * Holds the plugin's settings as plain mutable properties, with defaults assigned once in the
 * constructor that any later setter overwrites.
 */
using Witness.Canary.Common;
using Witness.Canary.Common.Config;
using Witness.Canary.Common.Enums;

namespace Witness.Plugin.ICD001Interface
{
    public class PluginConfig : IPluginConfigICD001
    {
        /// <summary>
        /// The defaults output all tracks, buffered, with every automatic report switched off. The
        /// TCP server starts enabled, while the UDP server keeps whatever its own constructor gives
        /// it.
        /// </summary>
        public PluginConfig()
        {
            TrackOutputMode = CanaryTrackOutputMode.All;
            AutoSendStatusReport = false;
            AutoSendCameraReport = false;
            AutoSendAlarmReport = false;
            BufferTrackOutput = true;
            TcpServer = new TcpServer() {Enabled = true};
            UdpServer = new UdpServer();
            // The interface documents this interval in milliseconds, so 500 means two pump ticks
            // each second.
            PumpTimerInterval = 500;
            TrackTransmitInterval = 1000;
            HeartbeatInterval = 10;
            StatusReportInterval = 10;
            MonitorClientHealth = true;
        }

        public int PumpTimerInterval { get; set; }

        public int StatusReportInterval { get; set; }

        public bool AutoSendCameraReport { get; set; }

        public bool AutoSendAlarmReport { get; set; }

        public bool AutoSendStatusReport { get; set; }

        public CanaryTrackOutputMode TrackOutputMode { get; set; }

        public bool BufferTrackOutput { get; set; }

        /// <summary>
        /// No default is assigned here, so this stays at zero unless configured.
        /// </summary>
        public int MaxTracksPerMessage { get; set; }

        public TcpServer TcpServer { get; set; }

        public UdpServer UdpServer { get; set; }

        public int TrackTransmitInterval { get; set; }

        public bool MonitorClientHealth { get; set; }

        public int HeartbeatInterval { get; set; }
    }
}
