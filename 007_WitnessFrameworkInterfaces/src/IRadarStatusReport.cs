namespace Witness.Framework.Interfaces
{
    /// <summary>
    ///     Main interface for integrating general data from a CFAR algorithm
    /// </summary>
    public interface IRadarStatusReport
    {
        /// <summary>
        ///     Tracker unique Id
        /// </summary>
        int TrackerId { get; set; }

        /// <summary>
        ///     Channel Id
        /// </summary>
        int ChannelId { get; set; }

        /// <summary>
        /// Count of measurements the algorithm accepted; unsigned, so it never goes negative.
        /// </summary>
        uint MeasurementsAccepted { get; set; }

        /// <summary>
        /// Count of measurements the algorithm rejected.
        /// </summary>
        uint MeasurementsRejected { get; set; }
    }
}
