using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Interfaces
{
    /// <summary>
    /// Defines a IHighwayAlarmMessage interface
    /// </summary>
    public interface IHighwayAlarmMessage:IAlarmMessage
    {
        /// <summary>
        /// Gets or sets the sub type.
        /// </summary>
        /// <value>
        /// The sub type.
        /// </value>
        RuleSubType SubType { get; set; }
        /// <summary>
        /// Gets or sets the Latitude.
        /// </summary>
        /// <value>
        /// The Latitude.
        /// </value>
        double Latitude { get; set; }
        /// <summary>
        /// Gets or sets the Longitude.
        /// </summary>
        /// <value>
        /// The Longitude.
        /// </value>
        double Longitude { get; set; }

        #region Additional Fields

        /// <summary>
        /// Gets or sets the section identifier.
        /// </summary>
        /// <value>
        /// The section identifier.
        /// </value>
        int SectionId { get; set; }
        /// <summary>
        /// Gets or sets the lane identifier.
        /// </summary>
        /// <value>
        /// The lane identifier.
        /// </value>
        int LaneId { get; set; }
        /// <summary>
        /// Gets or sets the carriageway identifier.
        /// </summary>
        /// <value>
        /// The carriageway identifier.
        /// </value>
        int CarriagewayId { get; set; }
        /// <summary>
        /// Gets or sets the distance from origin.
        /// </summary>
        /// <value>
        /// The distance from origin.
        /// </value>
        int DistanceFromOrigin { get; set; }
        #endregion
    }
}
