/*
 * Gathers the Witness callback handler together with the tracker, area, camera, discovery, rule
 * plugin config, config and logging callback contracts into one interface. It also adds eleven
 * events through which an implementer passes updates on to subscribers, each with its own
 * EventArgs type.
 */
namespace Witness.Canary.Common.Interfaces
{
    using System;
    using Witness.Framework.Common.Events;
    using Witness.Framework.Interfaces.EventArgs;
    using Witness.Framework.WCF.EventArgs;
    using Witness.Framework.WCF.Interfaces;

    /// <summary>
    /// Represents Callbacks defined on the
    /// Witness Server which is hosted by the CanaryPluginService.
    /// </summary>
    public interface ICanaryWitnessCallbacks : IWitnessCallbackHandler, 
                                               ITrackerCallback, 
                                               IAreaCallback, 
                                               ICameraCallback,
                                               IDiscoveryCallback,
                                               IRulePluginConfigCallback,
                                               IConfigCallback,
                                               ILoggingCallback
    {
        event EventHandler<NewTrackEventArgs> OnNewTracks;

        /// <summary>
        /// Uses TrackerUpdatedEventArgs, not the OnTrackerUpdatedEventArgs that
        /// ICanaryPluginServer.OnTrackerUpdated raises, so forwarding between them needs a
        /// conversion.
        /// </summary>
        event EventHandler<TrackerUpdatedEventArgs> OnTrackerUpdated;

        event EventHandler<CommandReplyEventArgs> OnTrackerCommandReply;

        event EventHandler<AlarmUpdatedEventArgs> OnAlarmUpdated;

        event EventHandler<CameraFacingUpdateArgs> OnCameraFacingUpdate;

        /// <summary>
        /// Same args type as ICanaryPluginServer.OnLaneStatsUpdated, so the args can be passed on
        /// unchanged.
        /// </summary>
        event EventHandler<OnLaneBlockStatsUpdatedEventArgs> OnLaneStatsUpdated;

        /// <summary>
        /// Same args type as ICanaryPluginServer.OnLaneCountClassifyUpdated, despite the different
        /// event name.
        /// </summary>
        event EventHandler<OnLaneBlockCountClassifyUpdatedEventArgs> OnLaneBlockCountClassifyUpdated;

        event EventHandler<ModuleInfoStatusEventArgs> OnModuleInfoStatusUpdated;

        event EventHandler<GlobalConfigUpdatedEventArgs> OnGlobalConfigUpdated;

        /// <summary>
        /// Shares its args type with ICanaryPluginServer.OnVMSPlaybackRequest.
        /// </summary>
        event EventHandler<OnVMSPlaybackRequestEventArgs> OnVMSPlaybackRequested;

        event EventHandler<CameraUpdatedEventArgs> OnCameraUpdated;
    }
}
