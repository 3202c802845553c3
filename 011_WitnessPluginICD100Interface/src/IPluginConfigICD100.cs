/*
 * Declares the settings the plugin reads: which tracks to output, the pump, track and status
 * intervals, whether to buffer tracks and resend health, the per-message track limit, and the TCP
 * and UDP endpoints.
 */
using Witness.Canary.Common.Enums;
using Witness.Canary.Common.Interfaces;

namespace Witness.Plugin.ICD100Interface
{
    public interface IPluginConfigICD100 : IPluginConfig
    {
        CanaryTrackOutputMode TrackOutputMode { get; set; }
        int PumpTimerInterval { get; set; }
        int TrackTransmitInterval { get; set; }
        int StatusTransmitIntervalSecs { get; set; }
        bool SendRegularHealthStatus { get; set; }
        bool BufferTrackOutput { get; set; }
        int MaxTracksPerMessage { get; set; }
        Canary.Common.Config.TcpServer TcpServer { get; set; }
        Canary.Common.Config.UdpServer UdpServer { get; set; }
    }
}
