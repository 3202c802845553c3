#region References

using System;

using Witness.Framework.Interfaces.Enums;

#endregion References

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// ITracker
    /// Base interface that forms a connection between generic track information 
    /// and a radar that may we be based on a complicated connectivity architecture
    /// </summary>
    public interface ITracker : IAuditable, IObjectBase, IUIProperties, ICloneable
    {
        /// <summary>
        /// Numeric id of the tracker, apart from its UniqueId.
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ITracker"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        bool AutoStart { get; set; }

        /// <summary>
        /// Gets or sets the connection provider.
        /// </summary>
        /// <value>The connection provider.</value>
        IConnectionProvider ConnectionProvider { get; set; }

        /// <summary>
        /// Gets or sets the type of the tracker connection.
        /// </summary>
        /// <value>The type of the tracker connection.</value>
        TrackerConnectionTypes TrackerConnectionType { get; set; }

        /// <summary>
        /// Radar this tracker takes its data from.
        /// </summary>
        IRadar Radar { get; set; }

        /// <summary>
        /// Gets or sets the type of the track.
        /// </summary>
        /// <value>The type of the track.</value>
        TrackerTypes TrackType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ITracker"/> is hidden.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        bool ShowTracks { get; set; }

        /// <summary>
        /// Gets or sets the radar offset.
        /// </summary>
        /// <value>The radar offset.</value>
        double RadarOffset { get; set; }
    }
}
