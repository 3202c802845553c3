using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Data
{
    /// <summary>
    /// The starting values of the highway alarm dialog: a stopped-vehicle alarm (rule 1) of the
    /// first default radar, in section 1, lane 1 of carriageway 1.
    /// </summary>
    public class HighwayAlarmMessage : AlarmMessage, IHighwayAlarmMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HighwayAlarmMessage"/> class.
        /// </summary>
        public HighwayAlarmMessage()
        {
            Category = AlarmSourceType.Highway;
            SubType = RuleSubType.Stopped;
            SectionId = 1;
            LaneId = 1;
            CarriagewayId = 1;
            DistanceFromOrigin = 0;
            Latitude = 0;
            Longitude = 0;
        }

        /// <summary>
        /// Gets or sets the sub type.
        /// </summary>
        public RuleSubType SubType { get; set; }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// Gets or sets the section identifier.
        /// </summary>
        public int SectionId { get; set; }

        /// <summary>
        /// Gets or sets the lane identifier.
        /// </summary>
        public int LaneId { get; set; }

        /// <summary>
        /// Gets or sets the carriageway identifier.
        /// </summary>
        public int CarriagewayId { get; set; }

        /// <summary>
        /// Gets or sets the distance from origin.
        /// </summary>
        public int DistanceFromOrigin { get; set; }
    }
}
