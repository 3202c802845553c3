using Witness.Framework.Interfaces.Enums;
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    ///     Used to track similar tracks across different sensors
    /// </summary>
    public interface IConsolidatedTrack : ICloneable
    {
        /// <summary>
        /// Globally unique id for the combined track, kept separate from the per-sensor TrackId.
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        ///     Gets or sets the track id.
        /// </summary>
        /// <value>
        ///     The track id.
        /// </value>
        int TrackId { get; set; }

        ClassificationTypes ClassificationType { get; set; }

        double ClassificationProbability { get; set; }

        /// <summary>
        ///     Gets or sets the maximum direction difference in degrees.
        /// </summary>
        /// <value>
        ///     The maximum direction difference in degrees.
        /// </value>
        double DirectionDegreeDiffMax { get; set; }

        /// <summary>
        ///     Gets or sets the id of the sensor that first recorded this point.
        /// </summary>
        /// <value>
        ///     The sender id.
        /// </value>
        int SenderId { get; set; }

        /// <summary>
        ///     Gets or sets the beam which recorded this point.
        /// </summary>
        /// <value>
        ///     The channel id.
        /// </value>
        int ChannelId { get; set; }

        /// <summary>
        ///     Gets or sets the time this was first seen. Used to remove inactive tracks
        /// </summary>
        /// <value>
        ///     The first sighting.
        /// </value>
        DateTime FirstSighting { get; set; }

        /// <summary>
        ///     Gets or sets the last sighting. Used to remove inactive tracks
        /// </summary>
        /// <value>
        ///     The last sighting.
        /// </value>
        DateTime LastSighting { get; set; }

        /// <summary>
        ///     Gets or sets the count of the number of instances of this track data seen
        /// </summary>
        /// <value>
        ///     The seen.
        /// </value>
        int Seen { get; set; }

        /// <summary>
        /// Raw per-sensor tracks merged into this one, added through AddSighting.
        /// </summary>
        List<ITrack> Sightings { get; set; }

        /// <summary>
        /// Adds a sensor track to this consolidated track.
        /// </summary>
        void AddSighting(ITrack track);
    }
}
