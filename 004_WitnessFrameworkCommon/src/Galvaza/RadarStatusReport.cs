using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Plain carrier for tracker counts over one report period.
    /// </summary>
    public class RadarStatusReport : IRadarStatusReport
    {

        #region IRadarTrackerStatus Interface 
        public int TrackerId { get; set; }    // TrackerID.

        public int ChannelId { get; set; }   // TrackerChannelId.

        public uint MeasurementsAccepted { get; set; }  // Number of accepted measurements by the Tracker over the report period.

        public uint MeasurementsRejected { get; set; }  // Number of rejected measurements by the Tracker over the report period.

        #endregion
    }
}
