/*
 * Describes one Piccadilly module for YAXLib serialization: its global and module-info
 * configuration, its origin, its port, and its lists of areas, breach lines, lane blocks, radar
 * models, rules, tracker regions, trackers, static sensors and anchor nodes. Every reference
 * property except Origin is backed by a field that its getter fills on first read, so callers
 * never see a null list or config object, even after assigning null. The constructor sets the
 * application type, a default name and the origin from FrameworkGlobals. App and Name are
 * inherited from ModuleBase.
 */
using System.Collections.Generic;
using Witness.Framework.Core;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Config.Modules
{
    [YAXSerializeAs("PiccadillyModule")]
    public class PiccadillyModule : ModuleBase, IPiccadillyModule
    {
        private IPiccadillyGlobalConfig _globalConfig;
        private IPiccadillyModuleInfoConfig _moduleInfoConfig;

        /// <summary>
        /// PiccadillyPort is not set here, so a module built in code has port 0 until a value is
        /// assigned, while a loaded file without the attribute gets 6317.
        /// </summary>
        public PiccadillyModule()
        {
            App = ApplicationTypes.Piccadilly;
            Name = "Piccadilly1";
            Origin = FrameworkGlobals.Origin;
        }
        public IPiccadillyGlobalConfig GlobalConfig { get { return _globalConfig ?? (_globalConfig = new PiccadillyGlobalConfig()); } set { _globalConfig = value; } }
        /// <summary>
        /// ModuleInfoConfig has no setter, so its only value is the lazily created default, which
        /// callers change through that object's own properties.
        /// </summary>
        public IPiccadillyModuleInfoConfig ModuleInfoConfig { get { return _moduleInfoConfig ?? (_moduleInfoConfig = new PiccadillyModuleInfoConfig()); } }
        public ICoordinates Origin { get; set; }
        

        /// <summary>
        /// CountClassifyTypes falls back to a single entry, Any, when nothing has been assigned or
        /// null has been assigned.
        /// </summary>
        private string[] _countClassifyTypes;
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "CountClassifyType")]
        public string[] CountClassifyTypes { get { return _countClassifyTypes ?? (_countClassifyTypes = new[] { "Any" }); } set { _countClassifyTypes = value; } }

        private List<IArea> _areas;
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Area")]
        public List<IArea> Areas { get { return _areas ?? (_areas = new List<IArea>()); } set { _areas = value; } }

        /// <summary>
        /// Serialized under the element names BreachLines and BreachLine rather than under the
        /// property name.
        /// </summary>
        private List<IBreachPolyLine> _breachPolyLines;
        [YAXSerializeAs("BreachLines")]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "BreachLine")]
        public List<IBreachPolyLine> BreachPolyLines { get { return _breachPolyLines ?? (_breachPolyLines = new List<IBreachPolyLine>()); } set { _breachPolyLines = value; } }

        private List<ILaneBlock> _laneBlocks;
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "LaneBlock")]
        public List<ILaneBlock> LaneBlocks { get { return _laneBlocks ?? (_laneBlocks = new List<ILaneBlock>()); } set { _laneBlocks = value; } }

        private List<IRadarModel> _radarModels;
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "RadarModel")]
        public List<IRadarModel> RadarModels { get { return _radarModels ?? (_radarModels = new List<IRadarModel>()); } set { _radarModels = value; } }

        private List<IRulePluginConfig> _rules;
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Rule")]
        public List<IRulePluginConfig> Rules { get { return _rules ?? (_rules = new List<IRulePluginConfig>()); } set { _rules = value; } }

        /// <summary>
        /// The property name and the XML names differ: the list is written as TrackerRegions, with
        /// one TrackerRegion element per item.
        /// </summary>
        private List<ITrackerRegionParams> _trackerRegionList;
        [YAXSerializeAs("TrackerRegions")]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "TrackerRegion")]
        public List<ITrackerRegionParams> TrackerRegionList { get { return _trackerRegionList ?? (_trackerRegionList = new List<ITrackerRegionParams>()); } set { _trackerRegionList = value; } }

        private List<ITracker> _trackers;
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Tracker")]
        public List<ITracker> Trackers { get { return _trackers ?? (_trackers = new List<ITracker>()); } set { _trackers = value; } }

        /// <summary>
        /// Written as a Sensors element that holds Sensor items.
        /// </summary>
        private List<IStaticSensor> _staticSensors;
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Sensor")]
        [YAXSerializeAs("Sensors")]
        public List<IStaticSensor> StaticSensors { get { return _staticSensors ?? (_staticSensors = new List<IStaticSensor>()); } set { _staticSensors = value; } }


        private List<IAnchorNode> _anchorNodes;
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "AnchorNode")]
        public List<IAnchorNode> AnchorNodes { get { return _anchorNodes ?? (_anchorNodes = new List<IAnchorNode>()); } set { _anchorNodes = value; } }

        /// <summary>
        /// Stored as an attribute of the PiccadillyModule element. 6317 is used when the attribute
        /// is missing.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 6317)]
        [YAXAttributeForClass]
        public int PiccadillyPort { get; set; }
    }
}
