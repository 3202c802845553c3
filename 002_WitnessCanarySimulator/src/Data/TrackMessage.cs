using System;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Data
{
    /// <summary>
    /// The starting values of the track dialog: track 1, a walking person seen by the first default
    /// radar, with a unique id of its own.
    /// </summary>
    public class TrackMessage : ITrackMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TrackMessage"/> class.
        /// </summary>
        public TrackMessage()
        {
            TrackId = 1;
            TrackUniqueId = Guid.NewGuid();
            Speed = 1.5;
            SizeInAz = 1.0;
            SizeInRange = 1.0;
            ClassificationType = ClassificationTypes.Person;
            ClassificationProbability = 0.9;
            SensorId = 1;
            CwName = string.Empty;
        }

        /// <summary>
        /// Gets or sets the track identifier.
        /// </summary>
        public int TrackId { get; set; }

        /// <summary>
        /// Gets or sets the track unique identifier.
        /// </summary>
        public Guid TrackUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the X position in metres.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the Y position in metres.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the Z position in metres.
        /// </summary>
        public double Z { get; set; }

        /// <summary>
        /// Gets or sets the direction in degrees.
        /// </summary>
        public double DirectionDegrees { get; set; }

        /// <summary>
        /// Gets or sets the speed in metres per second.
        /// </summary>
        public double Speed { get; set; }

        /// <summary>
        /// Gets or sets the size in azimuth in metres.
        /// </summary>
        public double SizeInAz { get; set; }

        /// <summary>
        /// Gets or sets the size in range in metres.
        /// </summary>
        public double SizeInRange { get; set; }

        /// <summary>
        /// Gets or sets the classification type.
        /// </summary>
        public ClassificationTypes ClassificationType { get; set; }

        /// <summary>
        /// Gets or sets the classification probability, from 0 to 1.
        /// </summary>
        public double ClassificationProbability { get; set; }

        /// <summary>
        /// Gets or sets the sensor (radar ObjectId).
        /// </summary>
        public int SensorId { get; set; }

        /// <summary>
        /// Gets or sets the latitude in degrees.
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude in degrees.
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
        /// Gets or sets the carriageway name.
        /// </summary>
        public string CwName { get; set; }

        /// <summary>
        /// Gets or sets whether the track is on a carriageway.
        /// </summary>
        public bool IsCwTrack { get; set; }
    }
}
