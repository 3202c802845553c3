namespace Witness.Canary.Common.Interfaces
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Witness.Canary.Common.Events;
    using Witness.Framework.Common.Events;
    using Witness.Framework.Interfaces;
    using Witness.Framework.Interfaces.EventArgs;
    using Witness.Framework.Interfaces.Enums;
    using Witness.Framework.WCF.Interfaces;

    /// <summary>
    /// Server facade given to plugins, with configuration, live tracks, alarms and cameras, events
    /// and commands.
    /// </summary>
    public interface ICanaryPluginServer : IProcess
    {
        /// <summary>
        /// Gets or sets the public module config.
        /// </summary>
        ICanaryModule ModuleConfig { get; set; }

        /// <summary>
        /// Gets a collection of Trackers available in the Canary i.e. The
        /// Trackers which this Canary Server has been provided with configuration for.
        /// </summary>
        List<ITracker> Trackers { get; }

        /// <summary>
        /// Gets a collection of Radars available in the Canary.
        /// </summary>
        List<IRadar> Radars { get; }

        /// <summary>
        /// Gets a collection of Radar Types available the Canary.
        /// </summary>
        List<IRadarModel> RadarModels { get; }

        /// <summary>
        /// Gets the piccadilly global configuration object.
        /// </summary>
        IPiccadillyGlobalConfig PiccadillyGlobalConfig { get; }

        /// <summary>
        /// Gets the list of Alarm Instances that are currently in an Enabled state.
        /// </summary>
        List<IAlarmInstance> ActiveAlarms { get; }

        /// <summary>
        /// Gets the Track Buffer.
        /// </summary>
        ICanaryTrackHandler TrackBuffer { get; }

        /// <summary>
        /// Gets the cameras in which are defined in the canary.
        /// </summary>
        List<ICamera> Cameras { get; }

        /// <summary>
        /// Shows whether the link to the piccadilly configuration source is up.
        /// </summary>
        bool IsPiccadillyConnected { get; }

        event EventHandler<OnLaneBlockStatsUpdatedEventArgs> OnLaneStatsUpdated;

        event EventHandler<OnLaneBlockCountClassifyUpdatedEventArgs> OnLaneCountClassifyUpdated;

        event EventHandler<OnTrackerUpdatedEventArgs> OnTrackerUpdated;

        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        event EventHandler<OnNewTrackEventArgs> OnNewTrack;

        event EventHandler<OnAlarmChangeEventArgs> OnAlarmChange;

        event EventHandler<OnNewCameraStatusEventArgs> OnNewCameraStatus;

        event EventHandler<OnNewCommandReplyEventArgs> OnNewCommandReply;

        event EventHandler<ModuleInfoStatusEventArgs> OnModuleInfoStatusUpdated;
        
        event EventHandler<CanaryICDMessageEventArgs> OnNewICDMessage;
        
        event EventHandler<OnVMSPlaybackRequestEventArgs> OnVMSPlaybackRequest;

        void UpdateTrackerZone(ICommand command);

        void DeleteTrackerZones(ICommand command);

        void RelayInputChanged(List<IDiChangeState> changes);

        XDocument GetWitnessConfig();

        string GetPluginConfig(string appName);

        void UpdatePluginConfig(string appName, string config);

        void AcknowledgeAlarm(string id, string source);

        /// <summary>
        /// The ModuleInfoRaise overloads take more detail in turn, all keyed by the module's unique
        /// id.
        /// </summary>
        void ModuleInfoRaise(System.Guid uniqueId);

        void ModuleInfoRaise(System.Guid uniqueId, IEnumerable<IHealthInfo> healthInfos);

        /// <summary>
        /// Removes the module's status entry, keyed by the same id used with ModuleInfoRaise.
        /// </summary>
        void ModuleInfoRemove(System.Guid uniqueId);

        void ModuleInfoRaise(System.Guid uniqueId, int sourceId, string name, ModuleInfoType moduleInfoType, IEnumerable<IHealthInfo> healthInfos);
        
        List<IModuleInfoStatus> GetModuleInfoStatuses();

        void UpdateTracker(ITracker tracker);

        void SendIcdMessage(ICanaryICDMessage msg);

        /// <summary>
        /// Rules can be toggled one at a time by id or as a group by subtype; source records who
        /// asked.
        /// </summary>
        void ToggleRuleStatus(int ruleId, bool status, string source);

        void ToggleRuleStatus(RuleSubType subType, bool status, string source);

        void SendTrack(ITrack track);

        void UpdateTrack(ITrackUpdate trackUpdate);

        void UpdateCameraMode(int cameraId, CameraModes cameraMode);
    }
}
