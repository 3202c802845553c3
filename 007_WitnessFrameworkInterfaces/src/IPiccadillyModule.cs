#region References

using System.Collections.Generic;

#endregion References

namespace Witness.Framework.Interfaces
{
    /// <summary>
    ///     Represents the main entry point for all connections to Piccadilly
    /// </summary>
    public interface IPiccadillyModule : IModuleConfig
    {
        /// <summary>
        ///     Global settings
        /// </summary>
        IPiccadillyGlobalConfig GlobalConfig { get; set; }

        /// <summary>
        /// Gets the quart info config.
        /// </summary>
        /// <value>The quart info config.</value>
        IPiccadillyModuleInfoConfig ModuleInfoConfig { get; }
        
        /// <summary>
        ///     Site origin - this is used to blanket any CMU/Coordinate system 
        ///     that may already exist in the live system
        /// </summary>
        ICoordinates Origin { get; set; }

        /// <summary>
        /// Names of the count/classify types offered in this configuration.
        /// </summary>
        string[] CountClassifyTypes { get; set; }

        /// <summary>
        /// Lists making up the whole site configuration; each item carries its own UniqueId through
        /// IObjectBase.
        /// </summary>
        List<IArea> Areas { get; set; }

        /// <summary>
        /// Lane blocks whose sections do the counting.
        /// </summary>
        List<ILaneBlock> LaneBlocks { get; set; }

        /// <summary>
        /// Rule plugin settings checked against tracks.
        /// </summary>
        List<IRulePluginConfig> Rules { get; set; }

        /// <summary>
        /// Region settings for each tracker.
        /// </summary>
        List<ITrackerRegionParams> TrackerRegionList { get; set; }

        /// <summary>
        /// Trackers that join track data to radars.
        /// </summary>
        List<ITracker> Trackers { get; set; }

        /// <summary>
        /// Static sensors such as relay inputs used for disarming and profile switching.
        /// </summary>
        List<IStaticSensor> StaticSensors { get; set; }

        /// <summary>
        /// Breach lines that tracks are tested against.
        /// </summary>
        List<IBreachPolyLine> BreachPolyLines { get; set; }

        /// <summary>
        /// Radar models available for radars.
        /// </summary>
        List<IRadarModel> RadarModels { get; set; }

        /// <summary>
        /// Anchor nodes placed on the site.
        /// </summary>
        List<IAnchorNode> AnchorNodes { get; set; }
        
        /// <summary>
        /// Gets or sets port to commincate with Piccadilly on
        /// </summary>
        int PiccadillyPort { get; set; }
    }
}
