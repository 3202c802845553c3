#region References

using System;

using Witness.Framework.Interfaces.Enums;

#endregion References

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IRadarModel
    /// </summary>
    public interface IRadarModel
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the radar id.
        /// </summary>
        /// <value>The radar id.</value>
        int RadarId { get; set; }

        /// <summary>
        /// Gets or sets the type of the radar.
        /// </summary>
        /// <value>The type of the radar.</value>
        string RadarType { get; set; }

        /// <summary>
        /// Gets or sets the name of the radar model.
        /// </summary>
        /// <value>The name of the radar model.</value>
        string RadarModelName { get; set; }

        /// <summary>
        /// Gets or sets the radar tracker type
        /// </summary>
        /// <value>The radar tracker type model.</value>
        TrackerTypes RadarTrackerType { get; set; }

        /// <summary>
        /// Gets or sets the azimuth range.
        /// </summary>
        /// <value>The azimuth range.</value>
        double AzimuthRange { get; set; }

        /// <summary>
        /// Gets or sets the console connection.
        /// </summary>
        /// <value>The console connection.</value>
        RadarConsoleConnectionType ConsoleConnectionType { get; set; }

        /// <summary>
        /// Compares this radar model with another one.
        /// </summary>
        /// <param name="other">The other radar model.</param>
        /// <returns><c>true</c> if both are equal; otherwise, <c>false</c>.</returns>
        bool Equals(IRadarModel other);
    }
}
