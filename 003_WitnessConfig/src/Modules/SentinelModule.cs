/*
 * Holds the Sentinel module's display, logging, alarm, map and permission settings, and the
 * constructor gives most of them a starting value so a module built in code is usable before any
 * file is read. Attributes from YAXLib and System.Xml.Serialization control how the properties are
 * written. Each YAXErrorIfMissed attribute supplies a value when a loaded file lacks that element,
 * and most of those equal the constructor's value. The map view values, Map, QuickCommands and the
 * subscription arrays are not set here and keep their C# defaults of zero or null. Clone returns a
 * shallow copy that shares every array and list with the source.
 */
using System;
using System.Collections.Generic;

using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

using System.Xml.Serialization;
using YAXLib;


namespace Witness.Config.Modules
{
	/// <summary>
	/// Fixes the element name YAXLib uses for this type, so it does not depend on the class name.
	/// </summary>
	[YAXSerializeAs("SentinelModule")]
	public class SentinelModule : ModuleBase
	{
		/// <summary>
		/// Values assigned here are the state of a module created in code; properties not assigned
		/// keep zero, false or null.
		/// </summary>
		public SentinelModule()
		{
		    // App is inherited from ModuleBase; setting it here marks every instance as the
		    // Sentinel application type.
		    App = ApplicationTypes.Sentinel;
            
            RadarRangeLineStep = 25;
			SweepInterval = 500;
			// PositionMoveDelta 1 and CameraPresetSize 36 equal the missing-element defaults on
			// their properties, so a file without those elements loads the same values as a new
			// module.
			CameraMoveDelta = 1;
			PositionMoveDelta = 1;
			TrackSize = 10; 
			CameraObjectWidth = 8;
			CameraObjectHeight = 12;
			CameraViewSize = 20;
			CameraPresetSize = 36;
            AreaPointSize = 15;
            AreaAddPointSize = 15;
		    WCFRetrys = 6;
		    HitListClosingDelay = 10;
			MessageOnScreenSeconds = 10;
			LogMessagesInterval = 10;
		    LogAutoMode = true;
		    LogLimitByTime = true;
		    LogLimitMinutes = 30;
		    LogLimitCount = 500;
		    LogMinCount = 50;
		    // The large message size is twice the small one in each dimension: 150 by 100 against
		    // 300 by 200.
		    MessageSmallSizeWidth = 150;
            MessageSmallSizeHeight = 100;
            MessageLargeSizeWidth = 300;
            MessageLargeSizeHeight = 200;
			TrackTrailMaxCount = 20;

			DefaultRadarPort = 700;

			AlarmListMaxCount = 500;

			AudioWarningIsOn = true;
			AudioThreatIsOn = true;
		    // Alarm sound length in seconds; a file that omits it loads the same value, because
		    // the missing-element default below is also 60.
		    AlarmAudioPlayTime = 60; // one minute
			QuickPanelIsOn = true;
		    AreaStrokeThickness = 0.5;
		    TrackLabelOpacity = 0.75;
		    // Layer order values run radar 1, carriageway 2, area 3, static sensor and camera area
		    // both 4, camera 5, track 6; the two layers at 4 share a rank, so these numbers alone
		    // do not place one above the other.
		    RadarZOrder = 1;
		    StaticSensorZOrder = 4;
		    CarriagewayZOrder = 2;
		    AreaZOrder = 3;
		    CameraAreaZOrder = 4;
		    CameraZOrder = 5;
		    TrackZOrder = 6;
		    // Opacity values here lie between 0 and 1; nothing in this class checks that range
		    // when a file sets them.
		    CameraHomeOpacity = 0.5;
		    CameraBeamOpacity = 0.15;
		    StaticSensorSize = 30;  

		    // Equals the 1.5 missing-element default on the property, so a file without this
		    // element loads the same zoom.
		    AlarmLocateZoomLevel = 1.5; 

            SmallLabelSpeedVisible = true;
            SpeedVisible = true;
            RadarNameVisible = true;
            CameraNameVisible = true;
            LatLonVisible = true;
            DirectionVisible = true;
            TrackSizeVisible = true;
		    
            ShowCommandToolTip = true;
		    EnableExit = true;
		    EnableBottomPanel = true;
		    EnableSidePanel = true;
		    EnableDbQuery = true;
            EnableCameraTours = true;

		    // Dismiss choices are in minutes but the disarm choices on the next line are in
		    // seconds, so 5.0 here and 5.0 * 60 = 300 there both mean five minutes.
		    AlarmDismissPeriods = new[] {1.0, 5.0, 10.0, 15.0}; // minutes
            // The last entry is positive infinity, so any consumer must treat it as a marker
            // before doing time arithmetic; TimeSpan.FromSeconds, for example, throws on it.
            AreaDisarmPeriods = new[] { 1.0 * 60, 5.0 * 60, 10.0 * 60, 15.0 * 60, Double.PositiveInfinity }; // seconds (Infinity = "permanent")
		    PromptDisarmArea = true;
		    PromptArmArea = true;
            PromptDisarmSensor = true;
            PromptArmSensor = true;

		    ShowAllCameraAreas = true;
		    ShowSelectedCameraAreas = true;

		    ShowObjectInfo = true;

		    ShowSTCRangeRing = true;

            MapPinSize = 25;

            // Starts as an empty list rather than null, so code enumerating the viewers of a new
            // module sees zero items instead of a null reference.
            VideoViewers = new List<IVideoViewerConfig>();

            // Both display units equal the enum defaults given on their properties, so a file
            // missing either element keeps the same choice.
            SpeedDisplayUnit = SpeedUnits.MetresPerSecond;
		    PositionDisplayGridReference = PositionGridReference.WGS84;

            ClassificationVisible = true;

            MapImageEnabled = false;
            OpenStreetMapEnabled = false;
		    // The {0} slot makes this a format pattern, not a usable address on its own; it equals
		    // the property's missing-element default.
		    OpenStreetMapBaseUrl = "http://{0}.tile.openstreetmap.org";
		    OpenStreetMapTimeout = 0;

            ShowMainMenuClock = true;

            ShowPiccadillyConnection = false;

            ShowSystemProfiles = false;

            TrackTrailCleanupPeriod = 60;

            MinClassificationProbabilityForShapes = 60;

            AutoShowAlarmPanel = false;

		    MaxTracksSelectable = 100;

		    // A new module starts with two presets, both ThreatTypes.Authorised; TagPresets
		    // carries no missing-element default, unlike most properties here.
		    TagPresets = new List<TagPreset>
		                                 {
		                                     new TagPreset 
                                             {
		                                         Name = "Authorised Vehicle", 
                                                 Description = "Authorised Vehicle.", 
                                                 ThreatType = ThreatTypes.Authorised
		                                     },
                                             new TagPreset
                                             {
                                                 Name = "Authorised Person",
                                                 Description = "Authorised Person.",
                                                 ThreatType = ThreatTypes.Authorised
                                             }
		                                 };
            
            // security
		    SupervisorCanEditObjects = false;
		    // These flags and ShowAreaObjectInfo start false, and each has false as its
		    // missing-element default too, so a file without them leaves every one off.
		    SupervisorCanEditRules = false;
		    RestrictRadarData = false;
            LockPanAndZoom = false;

		    ShowAreaObjectInfo = false;
		}

        /// <summary>
        /// Not assigned in the constructor, so it stays null until a file supplies it;
        /// RuleSubscriptions below uses the same RuleId item name but is a separate List&lt;int&gt;
        /// property with its own values.
        /// </summary>
        [XmlArrayItem("RuleId"), XmlArray, YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "RuleId")]
        public int[] RulesSubscription { get; set; }
        
        public int RadarRangeLineStep { get; set; }
        
        public int SweepInterval { get; set; }

        /// <summary>
        /// Also null on a new module; YAXLib writes each tracker id as an Id element.
        /// </summary>
        [XmlArrayItem("Id"), YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Id"), XmlArray]
        public int[] SubscribeToTrackers { get; set; }
        
        /// <summary>
        /// Like RulesSubscription this starts null, so readers must check for null before
        /// enumerating either one.
        /// </summary>
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "RuleId"), XmlArrayItem("RuleId")]
        public List<int> RuleSubscriptions { get; set; }

		public List<IVideoViewerConfig> VideoViewers { get; set; }

        public double CameraMoveDelta { get; set; }
        
        /// <summary>
        /// With YAXExceptionTypes.Ignore a missing element raises no error and the property gets
        /// DefaultValue, here 1, the same as the constructor.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 1)]
        public double PositionMoveDelta { get; set; }
        
        public double TrackSize { get; set; }
        
        public double CameraObjectWidth { get; set; }
        
        public double CameraObjectHeight { get; set; }
        
        public double CameraViewSize { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 36)]
        public double CameraPresetSize { get; set; }
        
        public double AreaPointSize { get; set; }

        public double AreaAddPointSize { get; set; } 
        
		public int WCFRetrys { get; set; }

        public int HitListClosingDelay { get; set; }
		
		public int MessageOnScreenSeconds { get; set; }

		/// <summary>LogMessages page interval timer in seconds</summary> 
		public int LogMessagesInterval { get; set; }

        public bool LogAutoMode { get; set; }

        public bool LogLimitByTime { get; set; }

        /// <summary>Limit time in minutes</summary> 
        public int LogLimitMinutes { get; set; }

        /// <summary>Limit count for messages</summary> 
        public int LogLimitCount { get; set; }

        /// <summary>Minimum count for messages</summary> 
        public int LogMinCount { get; set; }

		public double MessageSmallSizeWidth { get; set; } 
		
		public double MessageSmallSizeHeight { get; set; } 
		
		public double MessageLargeSizeWidth { get; set; } 
		
		public double MessageLargeSizeHeight { get; set; } 
		 
		public int TrackTrailMaxCount { get; set; }

		public int DefaultRadarPort { get; set; }

		public int AlarmListMaxCount { get; set; }

		public bool AudioWarningIsOn { get; set; }

		public bool AudioThreatIsOn { get; set; }

        /// <summary>
        /// This missing-element default (60) matches the constructor's 60, so older files
        /// without the element keep alarm audio time at 60.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 60)]
        public int AlarmAudioPlayTime { get; set; }

        public bool QuickPanelIsOn { get; set; }

        public double AreaStrokeThickness { get; set; }

	    /// <summary>
	    /// The map view values are never assigned in the constructor, so a new module starts with
	    /// rotation 0, both zoom factors 0 and position 0,0.
	    /// </summary>
	    public double MapRotationAngle { get; set; }

	    public double MapZoomH { get; set; }

        public double MapZoomV { get; set; }

        public double MapPositionX { get; set; }

        public double MapPositionY { get; set; }

        /// <summary>
        /// Null on a new module, as is QuickCommands below.
        /// </summary>
        public string Map { get; set; }

        public string[] QuickCommands { get; set; }

        /// <summary>
        /// The two map points default to latitude and longitude 0, so on a module no file has set
        /// they coincide.
        /// </summary>
        public double MapFirstPointLatitude { get; set; }

        public double MapFirstPointLongitude { get; set; }

        public double MapSecondPointLatitude { get; set; }

        public double MapSecondPointLongitude { get; set; }

        public double TrackLabelOpacity { get; set; }

        public double CameraBeamOpacity { get; set; }

        public double StaticSensorSize { get; set; }

        public double MapPinSize { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 1.5)]
        public double AlarmLocateZoomLevel { get; set; }

        public int RadarZOrder { get; set; }

        public int StaticSensorZOrder { get; set; }

        /// <summary>
        /// The missing-element default 2 equals the constructor's carriageway value, keeping the
        /// layer order intact for files that omit it.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 2)]
        public int CarriagewayZOrder { get; set; }

        public int AreaZOrder { get; set; }

        public int CameraZOrder { get; set; }

        public int CameraAreaZOrder { get; set; }

        public int TrackZOrder { get; set; }

        public bool SmallLabelSpeedVisible { get; set; }

        public bool SpeedVisible { get; set; }

        public bool RadarNameVisible { get; set; }

        public bool CameraNameVisible { get; set; }

        public bool LatLonVisible { get; set; }

        public bool DirectionVisible { get; set; }

        public bool TrackSizeVisible { get; set; }

        public bool AreaLabelSmallTemplate { get; set; }

        public bool AreaLabelAlwaysVisible { get; set; }

        public double CameraHomeOpacity { get; set; }

        public bool ShowCommandToolTip { get; set; }

        public bool EnableExit { get; set; }

        public bool EnableBottomPanel { get; set; }

        public bool EnableSidePanel { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool EnableDbQuery { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool EnableCameraTours { get; set; }

        /// <summary>
        /// YAXLib names each item AlarmDismissPeriod, while XmlSerializer uses the plural
        /// AlarmDismissPeriods, so the two serializers write different item names for the same
        /// values.
        /// </summary>
        [XmlArrayItem("AlarmDismissPeriods"), XmlArray, YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "AlarmDismissPeriod")]
        public double[] AlarmDismissPeriods { get; set; }

        public bool PromptDisarmArea { get; set; }

        public bool PromptArmArea { get; set; }

        /// <summary>
        /// Both sensor prompts default to true when missing, matching the constructor.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool PromptDisarmSensor { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool PromptArmSensor { get; set; }

        public bool ShowObjectInfo { get; set; }

        public bool ShowAllCameraAreas { get; set; }

        public bool ShowSelectedCameraAreas { get; set; }

        public bool ShowSTCRangeRing { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = SpeedUnits.MetresPerSecond)]
        public SpeedUnits SpeedDisplayUnit { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = PositionGridReference.WGS84)]
        public PositionGridReference PositionDisplayGridReference { get; set; }
	    
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool ClassificationVisible { get; set; }

        /// <summary>
        /// Same split as AlarmDismissPeriods: AreaDisarmPeriod items under YAXLib,
        /// AreaDisarmPeriods items under XmlSerializer.
        /// </summary>
        [XmlArray, XmlArrayItem("AreaDisarmPeriods"), YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "AreaDisarmPeriod")]
            public double[] AreaDisarmPeriods { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool OpenStreetMapEnabled { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool MapImageEnabled { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = "http://{0}.tile.openstreetmap.org")]
        public string OpenStreetMapBaseUrl { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int OpenStreetMapTimeout { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool ShowMainMenuClock { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool ShowPiccadillyConnection { get; set; }

        /// <summary>
        /// Both 60 defaults match the constructor, so a missing element leaves each value as a new
        /// module has it.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 60)]
        public int TrackTrailCleanupPeriod { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 60)]
        public double MinClassificationProbabilityForShapes { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool AutoShowAlarmPanel { get; set; }

        /// <summary>
        /// Apart from TagPresets, the properties from here to NonAdminCanSaveConfig are not
        /// assigned in the constructor, so new modules hold the C# defaults 0 and false, which
        /// equal these missing-element defaults.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int CameraControlPriority { get; set; }
        
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool AllowUserToViewData { get; set; }

        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "TagPreset")]
        public List<TagPreset> TagPresets { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool OpenVideoViewersOnStartup { get; set; }
        
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int TrackRetentionPeriod { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int TrackRetentionLimit { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool ShowRadarIdOnTrack { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool NonAdminCanSaveConfig { get; set; }

        /// <summary>
        /// 100 matches the constructor's MaxTracksSelectable.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 100)]
        public int MaxTracksSelectable { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool ShowSystemProfiles { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool SupervisorCanEditObjects  { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool SupervisorCanEditRules { get; set; }
	    
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool RestrictRadarData { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool LockPanAndZoom { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool ShowAreaObjectInfo { get; set; }

            /// <summary>
            /// MemberwiseClone copies fields shallowly: the arrays and lists, including
            /// VideoViewers, TagPresets and the period arrays, are shared, so changing an element
            /// through the copy also changes the original, while assigning a new value to a
            /// property of the copy does not.
            /// </summary>
            public ModuleBase Clone()
			{
				// The cast gives the copy the ModuleBase static type, so callers that need
				// SentinelModule members must cast it back; the runtime type stays SentinelModule.
				return (ModuleBase)MemberwiseClone();
			}

		}
}
