/*
 * Per-profile set of five plot thresholds, keyed by Index and held in the list on
 * ITrackerRegionParams.
 */
namespace Witness.Framework.Interfaces
{
    public interface ITrackerRegionSystemProfileParams
    {
        int Index { get; set; }

        double MinPlotRangeSize { get; set; }

        double MinPlotAzimuthSize { get; set; }

        double MinPlotAmplitudeATI { get; set; }

        double MinPlotAmplitudeTrack { get; set; }

        double MinPlotWeightATI { get; set; }
    }
}
