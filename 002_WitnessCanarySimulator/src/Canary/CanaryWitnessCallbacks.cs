/*
 * Receives callbacks as an ICanaryWitnessCallbacks implementation and re-raises three of them as
 * .NET events for code in the simulator. NewTrack(ITrack) wraps the track in a NewTrackEventArgs
 * and raises OnNewTracks, CameraFacingUpdated raises OnCameraFacingUpdate, and AlarmUpdated raises
 * OnAlarmUpdated. The class holds no state beyond its event subscriber lists, and nothing is
 * queued or buffered, so a subscriber attached after a callback arrives never sees that callback.
 * Handlers run synchronously on whichever thread calls the callback method, and that call returns
 * only after every handler has finished.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Common.Events;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.WCF.EventArgs;
using Witness.Framework.WCF.Interfaces;

namespace Witness.Canary.Simulator.Canary
{
    /// <summary>
    /// Acts as a relay and holds no data of its own: each forwarding method reads its event once
    /// through the null-conditional operator. With no subscribers the call quietly does nothing,
    /// and a handler that unsubscribes at the same moment cannot cause a NullReferenceException. An
    /// exception thrown by a handler propagates out of the callback method to its caller and stops
    /// any handlers later in the invocation list.
    /// </summary>
    public class CanaryWitnessCallbacks : ICanaryWitnessCallbacks
    {
        public event EventHandler<EventArgs> OnSystemRestartRequested;
        public event EventHandler<CoordinateEventArgs> OnGlobalOriginChanged;
        /// <summary>
        /// Raised by NewTrack(ITrack) once per call, with one track per event despite the plural
        /// name. A caller delivering many tracks produces one event for each track.
        /// </summary>
        public event EventHandler<NewTrackEventArgs> OnNewTracks;
        public event EventHandler<TrackerUpdatedEventArgs> OnTrackerUpdated;
        public event EventHandler<CommandReplyEventArgs> OnTrackerCommandReply;
        /// <summary>
        /// Raised by AlarmUpdated with the caller's own argument object, so every handler sees the
        /// same AlarmUpdatedEventArgs instance.
        /// </summary>
        public event EventHandler<AlarmUpdatedEventArgs> OnAlarmUpdated;
        /// <summary>
        /// Raised by CameraFacingUpdated with the caller's argument object, not a copy. A handler
        /// that changes it affects any handlers that run after it.
        /// </summary>
        public event EventHandler<CameraFacingUpdateArgs> OnCameraFacingUpdate;
        public event EventHandler<OnLaneBlockStatsUpdatedEventArgs> OnLaneStatsUpdated;
        public event EventHandler<OnLaneBlockCountClassifyUpdatedEventArgs> OnLaneBlockCountClassifyUpdated;
        public event EventHandler<ModuleInfoStatusEventArgs> OnModuleInfoStatusUpdated;
        public event EventHandler<GlobalConfigUpdatedEventArgs> OnGlobalConfigUpdated;
        public event EventHandler<OnVMSPlaybackRequestEventArgs> OnVMSPlaybackRequested;
        public event EventHandler<CameraUpdatedEventArgs> OnCameraUpdated;

        #region empty

        public void NewTracks(List<ITrack> tracks)
        {
            throw new NotImplementedException();
        }

        public void NewTrack(byte[] trackData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns at once with no side effect, so a ping call completes successfully without
        /// raising any event or touching state.
        /// </summary>
        public void RequestPing()
        {
        }
        #endregion
        /// <summary>
        /// Forwards a single track to OnNewTracks subscribers. The NewTrack(byte[]) and
        /// NewTracks(List&lt;ITrack&gt;) overloads do not reach this method or the event.
        /// </summary>
        public void NewTrack(ITrack track)
        {

                // A new NewTrackEventArgs is built on every call, even when no handler is
                // attached, because the argument is evaluated only if the delegate is non-null.
                // With no subscribers, no args object is allocated.
                OnNewTracks?.Invoke(this, new NewTrackEventArgs(track));
            
        }

        #region empty
        public void NewStatus(ITrackerStatus status)
        {
            throw new NotImplementedException();
        }

        public void NewError(ITrackerError error)
        {
            throw new NotImplementedException();
        }

        public void RadarStatusReportUpdated(RadarStatusReportEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void RadarUpdated(RadarUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void StaticSensorUpdated(StaticSensorUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void TrackerUpdated(TrackerUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void TrackerParamsUpdated(TrackerParamsUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void CommandReply(CommandReplyEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void SaveClutterMap(TrackerSaveClutterMapEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void UpdateDistributionSource(TrackerDistConfigEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void SetPanelRadarMode(PanelRadarModeEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void UpdatePacketFilterArea(int radarId, int[] azimuthBinRanges)
        {
            throw new NotImplementedException();
        }

        public void ClearPacketFilterArea(int radarId)
        {
            throw new NotImplementedException();
        }

        public void TrackerActivityUpdate(TrackerActivityStatusEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void VirtualAreasUpdated(VirtualAreaEventArgs args)
        {
            throw new NotImplementedException();
        }

        public void AreaUpdated(AreaUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void BreachLineUpdated(BreachLineUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void LaneBlockUpdated(LaneBlockUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void LaneBlockStatsUpdated(LaneBlockStatsUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void LaneBlockCountClassifyUpdated(LaneBlockCountClassifyUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void AnchorNodeUpdated(AnchorUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void CameraUpdated(CameraUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void CameraGroupUpdated(CameraGroupUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void ProviderUpdated(ProviderUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void CameraModeUpdated(int cameraId, CameraModes mode)
        {
            throw new NotImplementedException();
        }

        public void CameraModeUpdated(int cameraId, CameraModes mode, int trackId, string uniqueTrackId)
        {
            throw new NotImplementedException();
        }

        public void NewCameraCommand(ICameraCommand command)
        {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// Passes the facing update straight through; the value received is exactly the value
        /// handlers get, with no filtering or conversion.
        /// </summary>
        public void CameraFacingUpdated(CameraFacingUpdateArgs e)
        {
            // Same pattern as the alarm relay. If two threads call this at once, handlers can run
            // concurrently, since there is no locking here.
            OnCameraFacingUpdate?.Invoke(this, e);
        }

        #region empty

        public void GotoHomePosition(int cameraId)
        {
            throw new NotImplementedException();
        }

        public void WitnessConfigUpdated(string witnessConfig)
        {
            throw new NotImplementedException();
        }

        public void PluginConfigUpdated(string pluginConfig)
        {
            throw new NotImplementedException();
        }

        public void HeartbeatToSlave()
        {
            throw new NotImplementedException();
        }

        public void RulePluginConfigUpdated(RulePluginConfigUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }
        #endregion
        /// <summary>
        /// Relays alarm updates unchanged. The event fires even when the update repeats an earlier
        /// one, because no previous state is kept for comparison.
        /// </summary>
        public void AlarmUpdated(AlarmUpdatedEventArgs e)
        {
            // A null e is passed on to handlers as null, since nothing here checks the argument
            // before invoking.
            OnAlarmUpdated?.Invoke(this, e);
        }

        #region empty

        public void VMSPlaybackRequest(OnVMSPlaybackRequestEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void ModuleUpdated(ModuleUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void GlobalConfigUpdated(GlobalConfigUpdatedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void SystemOriginUpdated(ICoordinates newOrigin)
        {
            throw new NotImplementedException();
        }

        public void SentinelEditModeChanged(EditModeChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void SystemRestartRequested(ApplicationTypes appType)
        {
            throw new NotImplementedException();
        }

        public void SendModuleInfoStatusList(List<IModuleInfoStatus> statuses)
        {
            throw new NotImplementedException();
        }

        public void RefreshConfig(ApplicationTypes appType)
        {
            throw new NotImplementedException();
        }

        public void ApplySystemProfile(IMenuOption systemProfile)
        {
            throw new NotImplementedException();
        }

        public void NewLogEvent(IIncident incident)
        {
            throw new NotImplementedException();
        }

        public void LogRtResponseEvent(DbIncidentQueryResponseEventArgs eventArgs)
        {
            throw new NotImplementedException();
        }

        public void DbIncidentQueryResponseEvent(DbIncidentQueryResponseEventArgs eventArgs)
        {
            throw new NotImplementedException();
        }

        public void DbTrackDbQueryResponseEvent(DbTrackQueryResponseEventArgs eventArgs)
        {
            throw new NotImplementedException();
        }

        public void DbExportResponseEvent(DbExportResponseEventArgs eventArgs)
        {
            throw new NotImplementedException();
        }

        public void DbCountClassifyTrackQueryResponseEvent(DbCountClassifyTrackQueryResponseEventArgs eventArgs)
        {
            throw new NotImplementedException();
        }

        public void ProcessDbQuery(IDatabaseQueryData databaseQuery)
        {
            throw new NotImplementedException();
        }

        public void DbQueryResponseEvent(IDatabaseQueryResult dbResults)
        {
            throw new NotImplementedException();
        }

        public Task<bool> ProcessDbExport(IExportConfig exportConfig, bool exportAsLocalTime,
            SpeedUnits localSpeedUnit)
        {
            throw new NotImplementedException();
        }

        public string[] GetExports()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
