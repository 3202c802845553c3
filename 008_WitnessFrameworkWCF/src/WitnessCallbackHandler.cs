using System;
using System.Collections.Generic;
using System.ServiceModel;
using Witness.Framework.WCF.EventArgs;
using System.Threading.Tasks;
using Witness.Framework.Core;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.WCF.Interfaces;
using Witness.Framework.Common.Events;

namespace Witness.Framework.WCF
{
    /// <summary>
    /// Sentinel - The WCF client implements this class. In Sentinel's Connectionmanager this class implements
    /// Sentinel's callback functions such as when a new track has been obtained from the tracking software for example.
    /// The callback class must implement all callbacks that can be sent down from the service
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public abstract class WitnessCallbackHandler : IWitnessCallbackHandler
    {
        /// <summary>
        /// ConcurrencyMode.Multiple without a synchronization context means callbacks can run at
        /// the same time on worker threads and are never marshalled to the UI thread. Overrides and
        /// event handlers must do their own locking and UI dispatch. This event is raised with null
        /// args, so handlers must not use e.
        /// </summary>
        public event EventHandler<System.EventArgs> OnSystemRestartRequested;
        /// <summary>
        /// Raised only after FrameworkGlobals.Origin holds the new value.
        /// </summary>
        public event EventHandler<CoordinateEventArgs> OnGlobalOriginChanged;

        /// <summary>
        /// Called when the server sends us new tracks
        /// </summary>
        /// <param name="tracks">The tracks.</param>
        public virtual void NewTracks(List<ITrack> tracks) { }

        /// <summary>
        /// New track as raw data.
        /// </summary>
        /// <param name="trackData">The track data.</param>
        public virtual void NewTrack(byte[] trackData) { }

        /// <summary>
        /// Requests the ping.
        /// </summary>
        public void RequestPing() { }
        
        /// <summary>
        /// New track passed back from tracker service
        /// </summary>
        /// <param name="track"></param>
        public virtual void NewTrack(ITrack track) { }
        
        /// <summary>
        /// Send tracker status to client
        /// </summary>
        /// <param name="status"></param>
        public virtual void NewStatus(ITrackerStatus status) { }

        /// <summary>
        /// Send tracker error to clients
        /// </summary>
        /// <param name="error"></param>
        public virtual void NewError(ITrackerError error) { }
        
        /// <summary>
        /// Radar status report updated
        /// </summary>
        public virtual void RadarStatusReportUpdated(RadarStatusReportEventArgs e) { }
        
        /// <summary>
        /// Radar updated
        /// </summary>
        public virtual void RadarUpdated(RadarUpdatedEventArgs e) { }

        /// <summary>
        /// Static sensor updated
        /// </summary>
        /// <param name="e"></param>
        public virtual void StaticSensorUpdated(StaticSensorUpdatedEventArgs e) { }

        /// <summary>
        /// Tracker updated
        /// </summary>
        /// <param name="e"></param>
        public virtual void TrackerUpdated(TrackerUpdatedEventArgs e) { }

        /// <summary>
        /// Update tracker params
        /// </summary>
        /// <param name="e"></param>
        public virtual void TrackerParamsUpdated(TrackerParamsUpdatedEventArgs e) { }

        /// <summary>
        /// Command reply received
        /// </summary>
        /// <param name="e"></param>
        public virtual void CommandReply(CommandReplyEventArgs e) { }

        /// <summary>
        /// Send a signal to save the clutter map to file
        /// </summary>
        /// <param name="e"></param>
        public virtual void SaveClutterMap(TrackerSaveClutterMapEventArgs e) { }

        /// <summary>
        /// Update tracker distribution source
        /// </summary>
        /// <param name="e"></param>
        public virtual void UpdateDistributionSource(TrackerDistConfigEventArgs e) { }

        /// <summary>
        /// Update tracker Radar mode from panel
        /// </summary>
        /// <param name="e"></param>
        public virtual void SetPanelRadarMode(PanelRadarModeEventArgs e) { }

        /// <summary>
        /// Update Packet filter areas
        /// </summary>
        public virtual void UpdatePacketFilterArea(int radarId, int[] azimuthBinRanges) { }

        /// <summary>
        /// Clear packet filter area
        /// </summary>
        public virtual void ClearPacketFilterArea(int radarId) { }

        /// <summary>
        /// Tracker status (online / syncing / offline)
        /// </summary>
        /// <param name="e"></param>
        public void TrackerActivityUpdate(TrackerActivityStatusEventArgs e) { }

        /// <summary>
        /// Area updated
        /// </summary>
        /// <param name="e"></param>
        public virtual void AreaUpdated(AreaUpdatedEventArgs e) { }

        /// <summary>
        /// Breach line updated
        /// </summary>
        /// <param name="e"></param>
        public void BreachLineUpdated(BreachLineUpdatedEventArgs e) { }

        /// <summary>
        /// Update Lane block
        /// </summary>
        /// <param name="e"></param>
        public virtual void LaneBlockUpdated(LaneBlockUpdatedEventArgs e) { }

        /// <summary>
        /// Update Lane block Statistics
        /// </summary>
        /// <param name="e"></param>
        public virtual void LaneBlockStatsUpdated(LaneBlockStatsUpdatedEventArgs e) { }

        /// <summary>
        /// No-op by default like its neighbours; derived handlers override only the callbacks they
        /// care about.
        /// </summary>
        public virtual void LaneBlockCountClassifyUpdated(LaneBlockCountClassifyUpdatedEventArgs e) { }

        /// <summary>
        /// Anchor node updated
        /// </summary>
        /// <param name="e"></param>
        public void AnchorNodeUpdated(AnchorUpdatedEventArgs e) { }

        /// <summary>
        /// Camera updated
        /// </summary>
        /// <param name="e"></param>
        public virtual void CameraUpdated(CameraUpdatedEventArgs e) { }

        /// <summary>
        /// Camera group updated
        /// </summary>
        /// <param name="e"></param>
        public virtual void CameraGroupUpdated(CameraGroupUpdatedEventArgs e) { }

        /// <summary>
        /// Camera provider updated
        /// </summary>
        /// <param name="e"></param>
        public virtual void ProviderUpdated(ProviderUpdatedEventArgs e) { }

        /// <summary>
        /// Updated the camera mode
        /// </summary>
        /// <param name="cameraId"></param>
        /// <param name="mode"></param>
        public virtual void CameraModeUpdated(int cameraId, CameraModes mode) { }

        /// <summary>
        /// New Camera command to process
        /// </summary>
        /// <param name="command"></param>
        public virtual void NewCameraCommand(ICameraCommand command) { }

        /// <summary>
        /// Update Camera Virtual/Facing angle
        /// </summary>
        public virtual void CameraFacingUpdated(CameraFacingUpdateArgs e) { }

        /// <summary>
        /// Camera home position
        /// </summary>
        public virtual void GotoHomePosition(int cameraId) { }
        
        /// <summary>
        /// Changes to witness core xml configuration
        /// </summary>
        /// <param name="witnessConfig"></param>
        public virtual void WitnessConfigUpdated(string witnessConfig) { }

        /// <summary>
        /// New plugin config received
        /// </summary>
        /// <param name="pluginConfig"></param>
        public virtual void PluginConfigUpdated(string pluginConfig) { }

        /// <summary>
        /// Heartbeat to slave
        /// </summary>
        public virtual void HeartbeatToSlave() { }

        /// <summary>
        /// Called when the plugin config is updated
        /// </summary>
        /// <param name="e"></param>
        public virtual void RulePluginConfigUpdated(RulePluginConfigUpdatedEventArgs e) { }

        /// <summary>
        /// Called when a new alarm report was received
        /// </summary>
        /// <param name="e">Data to process</param>
        public virtual void AlarmUpdated(AlarmUpdatedEventArgs e) { }

        public virtual void VMSPlaybackRequest(OnVMSPlaybackRequestEventArgs e) { }

        /// <summary>
        /// The module and global config callbacks below ignore their input unless overridden.
        /// </summary>
        public virtual void ModuleUpdated(ModuleUpdatedEventArgs e) { }
        
        public virtual void GlobalConfigUpdated(GlobalConfigUpdatedEventArgs e) { }

        /// <summary>
        /// Updates the process-wide origin before notifying, so handlers reading
        /// FrameworkGlobals.Origin see the new value. An override that skips base leaves both the
        /// origin and the event untouched.
        /// </summary>
        public virtual void SystemOriginUpdated(ICoordinates newOrigin)
        {
            // Shared static state: with concurrent callbacks, two origin updates can race and the
            // last write wins.
            FrameworkGlobals.Origin = newOrigin;
            // ?. reads the delegate once, so an unsubscribe on another thread between the check
            // and the call cannot cause a null dereference.
            OnGlobalOriginChanged?.Invoke(this, new CoordinateEventArgs(newOrigin));
        }

        public virtual void SentinelEditModeChanged(EditModeChangedEventArgs e) { }

        /// <summary>
        /// appType is not checked; every client raises the restart event whichever application was
        /// targeted.
        /// </summary>
        public virtual void SystemRestartRequested(ApplicationTypes appType)
        {
            // Passes null rather than EventArgs.Empty.
            OnSystemRestartRequested?.Invoke(this, null);
        }

        public virtual void SendModuleInfoStatusList(List<IModuleInfoStatus> statuses) { }

        /// <summary>
        /// Not virtual, so derived classes cannot override it; refresh requests end here unless the
        /// callback interface is re-implemented.
        /// </summary>
        public void RefreshConfig(ApplicationTypes appType) { }
        public virtual void VirtualAreasUpdated(VirtualAreaEventArgs e) { }
        
        #region Sentinel - Systemprofiles
        
        /// <summary>
        /// Same signature as IConfigCallback.ApplySystemProfile; a no-op until overridden.
        /// </summary>
        public virtual void ApplySystemProfile(IMenuOption systemProfile) { }
        #endregion
        
        #region Logging

        /// <summary>
        /// Logging callbacks: the defaults ignore every event.
        /// </summary>
        public virtual void NewLogEvent(IIncident incident) { }

        public virtual void LogRtResponseEvent(DbIncidentQueryResponseEventArgs eventArgs) { }

        public virtual void DbIncidentQueryResponseEvent(DbIncidentQueryResponseEventArgs eventArgs) { }

        public virtual void DbTrackDbQueryResponseEvent(DbTrackQueryResponseEventArgs eventArgs) { }

        public virtual void DbExportResponseEvent(DbExportResponseEventArgs eventArgs) { }

        /// <summary>
        /// Not virtual, unlike its neighbours, so derived handlers cannot override it. This
        /// response is dropped unless the interface is re-implemented.
        /// </summary>
        public void DbCountClassifyTrackQueryResponseEvent(DbCountClassifyTrackQueryResponseEventArgs eventArgs) { }

        public virtual void ProcessDbQuery(IDatabaseQueryData databaseQuery) { }

        /// <summary>
        /// Also not virtual; query results arriving here are discarded unless the interface is
        /// re-implemented.
        /// </summary>
        public void DbQueryResponseEvent(IDatabaseQueryResult dbResults) { }

        public virtual Task<bool> ProcessDbExport(IExportConfig exportConfig, bool exportAsLocalTime, SpeedUnits localSpeedUnit) { return null; }

        /// <summary>
        /// Returns null, not an empty array, so callers must handle null.
        /// </summary>
        public virtual string[] GetExports() { return null; }
        #endregion
    }
}
