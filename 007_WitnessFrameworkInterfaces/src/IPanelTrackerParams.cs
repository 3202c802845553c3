namespace Witness.Framework.Interfaces
{
    using System;

    using Witness.Framework.Interfaces.Enums;

    /// <summary>
    /// IPanelTrackerParams
    /// 
    /// Parameters for configuring P18XX type trackers
    /// </summary>
    public interface IPanelTrackerParams : ITrackerParams, ICloneable
    {
        /// <summary>
        /// Sensor Orientation in Degrees
        /// </summary>
        /// <value>The sensor orientation.</value>
        double SensorOrientation { get; set; }

        /// <summary>
        /// Minimum Range in Degrees
        /// </summary>
        /// <value>The minimum range.</value>
        double MinRange { get; set; }

        /// <summary>
        /// Gets or sets the maximum range.
        /// </summary>
        /// <value>The maximum range.</value>
        double MaxRange { get; set; }

        /// <summary>
        /// Minimum Speed in Meters per Second
        /// </summary>
        /// <value>The minimum speed.</value>
        double MinSpeed { get; set; }

        /// <summary>
        /// Gets or sets the maximum speed.
        /// </summary>
        /// <value>The maximum speed.</value>
        double MaxSpeed { get; set; }

        /// <summary>
        /// Minimum Angle in Degrees
        /// </summary>
        /// <value>The minimum angle.</value>
        double MinAngle { get; set; }

        /// <summary>
        /// Maximum Angle in Degrees
        /// </summary>
        /// <value>The maximum angle.</value>
        double MaxAngle { get; set; }

        /// <summary>
        /// Gets or sets the minimum angle degrees.
        /// </summary>
        /// <value>The minimum angle degrees.</value>
        double MinAngleDegrees { get; set; }

        /// <summary>
        /// Gets or sets the maximum angle degrees.
        /// </summary>
        /// <value>The maximum angle degrees.</value>
        double MaxAngleDegrees { get; set; }

        /// <summary>
        /// Tracking Direction (In, Out, etc)
        /// </summary>
        /// <value>The direction of the tracking.</value>
        PanelTrackingDirection TrackingDirection { get; set; }

        /// <summary>
        /// How long an object can be held in PQ20 before reporting
        /// </summary>
        /// <value>The object hold.</value>
        int ObjectHold { get; set; }

        /// <summary>
        /// Update Rate?
        /// </summary>
        /// <value>The sample rate.</value>
        int SampleRate { get; set; }

        /// <summary>
        /// Gets or sets the areas.
        /// </summary>
        /// <value>The areas.</value>
        int[] Areas { get; set; }
    }
}
