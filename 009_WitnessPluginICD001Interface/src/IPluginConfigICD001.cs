using Witness.Canary.Common.Config;
using Witness.Canary.Common.Enums;
using Witness.Canary.Common.Interfaces;

namespace Witness.Plugin.ICD001Interface
{
    /// <summary>
    /// A wrapper to encapsulate the explicit configuration variables for this plugin
    /// </summary>
    public interface IPluginConfigICD001 : IPluginConfig
    {
        /// <summary>
        /// Regular pump interval (in ms) for the service
        /// </summary>
        int PumpTimerInterval { get; set; }

        /// <summary>
        /// No unit is given here. PluginConfig defaults it to 10, while the millisecond intervals
        /// default to hundreds or thousands.
        /// </summary>
        int StatusReportInterval { get; set; }

        /// <summary>
        /// When enabled, plugin will automatically send camera information to a connected client 
        /// </summary>
        bool AutoSendCameraReport { get; set; }

        /// <summary>
        /// When enabled, plugin will automatically send active alarm reports to a connected client
        /// </summary>
        bool AutoSendAlarmReport { get; set; }

        /// <summary>
        /// When enabled, plugin will automatically send overall status of PC
        /// </summary>
        bool AutoSendStatusReport { get; set; }

        /// <summary>
        /// Track output mode for tracks intended for recipients
        /// </summary>
        /// <seealso cref="CanaryTrackOutputMode"/>
        CanaryTrackOutputMode TrackOutputMode { get; set; }

        /// <summary>
        /// If the track results vector is not to be compressed and blocked together in a single message, 
        /// there is always a chance that the client cannot handle the rate of influx. The recipient will start
        /// overflowing and possibly even crash. This mechanism will buffer the incoming tracks such that they
        /// can be compressed together to save on inbound messages.
        /// </summary>
        bool BufferTrackOutput { get; set; }

        /// <summary>
        /// The maximum amount of tracks per message
        /// </summary>
        int MaxTracksPerMessage { get; set; }

        /// <summary>
        /// The TCP server settings
        /// </summary>
        TcpServer TcpServer { get; set; }

        /// <summary>
        /// The UDP server settings
        /// </summary>
        UdpServer UdpServer { get; set; }

        /// <summary>
        /// Transmit interval for tracks
        /// </summary>
        int TrackTransmitInterval { get; set; }

        /// <summary>
        /// Monitor client health report to the clients
        /// </summary>
        bool MonitorClientHealth { get; set; }
    }
}
