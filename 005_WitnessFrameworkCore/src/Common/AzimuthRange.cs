/*
 * Pairs a whole-degree bearing with a distance in metres, one per degree from
 * Area.RangesAroundPoint. The constructor leaves RangeBins at 0.
 */
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Common
{
    public class AzimuthRange : IAzimuthRange
    {
        #region Properties
        public int Azimuth { get; set; }

        public double RangeMeters { get; set; }

        public int RangeBins { get; set; }
        #endregion Properties

        #region Constructors
        public AzimuthRange(int azimuth, double rangeMeters)
        {
            Azimuth = azimuth;
            RangeMeters = rangeMeters;
        }
        #endregion Constructors
    }
}
