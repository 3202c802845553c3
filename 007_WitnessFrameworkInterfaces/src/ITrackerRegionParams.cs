/*
 * Holds the tuning parameters for one tracker region: plot size, amplitude and weight thresholds,
 * ATI and track gate limits, target speed, acceleration and turn limits, coasting ages, gains and
 * clutter handling, plus a list of per-system-profile threshold sets. Instances are cloneable and
 * auditable.
 */
using System;
using System.Collections.Generic;

namespace Witness.Framework.Interfaces
{
    public interface ITrackerRegionParams : ICloneable, IAuditable, IObjectBase
    {
        /// <summary>
        /// Each entry carries an Index and five thresholds whose names match properties declared
        /// below; this interface does not state which copy applies.
        /// </summary>
        List<ITrackerRegionSystemProfileParams> TrackerRegionSystemProfileParameters { get; set; }

        int AssocMask { get; set; }

        int AtiIntegrationM { get; set; }

        int AtiIntegrationN { get; set; }

        int AtiMaxIntegrationMultiplier { get; set; }

        double ATIrangeRateThreshold { get; set; }

        /// <summary>
        /// ATIuseRangeRate and the other switch-like settings here (CheckATIcloseToTrack, Exclude,
        /// GenerateReport, TrackCanBeCreated, TrackCanExist) are typed int, unlike ReportAsLost, so
        /// any integer can be stored in them.
        /// </summary>
        int ATIuseRangeRate { get; set; }

        int CheckATIcloseToTrack { get; set; }

        int CoastAgeMax { get; set; }

        int CoastAgeMin { get; set; }

        int CoastScans { get; set; }

        int Exclude { get; set; }

        int ATIDirectionalMode { get; set; }

        double ATIDirection { get; set; }

        double ATIDirectionError { get; set; }

        double MinPlotRangeSize { get; set; }

        double MaxPlotRangeSize { get; set; }

        double MinPlotAzimuthSize { get; set; }

        double MaxPlotAzimuthSize { get; set; }

        int GenerateReport { get; set; }

        /// <summary>
        /// Gate azimuth limits come twice, once plain and once with a Metres suffix, as independent
        /// doubles; nothing in this contract keeps the pairs consistent.
        /// </summary>
        double MaxTrackGateAzimuth { get; set; }

        double MaxTrackGateAzimuthMetres { get; set; }

        double MaxTrackGateRange { get; set; }

        double MinPlotAmplitudeATI { get; set; }

        double MinPlotAmplitudeTrack { get; set; }

        double MinTrackGateAzimuth { get; set; }

        double MinTrackGateAzimuthMetres { get; set; }

        double MinTrackGateRange { get; set; }

        double MeasuredRangeRateLimit { get; set; }

        double ATIinitialAzimuthGain { get; set; }

        double ATIinitialRangeGain { get; set; }

        double ReducedSignalGain { get; set; }

        double TargetFixedGainAzimuth { get; set; }

        double TargetFixedGainRange { get; set; }

        double TargetMaxAcceleration { get; set; }

        double TargetMaxDeceleration { get; set; }

        double TargetMaxInitiationSpeed { get; set; }

        double TargetMaxTrackingSpeed { get; set; }

        double TargetMaxInitiationSpeedRev { get; set; }

        double TargetMinInitiationSpeed { get; set; }

        double TargetMinTrackingSpeed { get; set; }

        double MinATIrange { get; set; }

        double MaxATIrange { get; set; }

        /// <summary>
        /// Six TargetSpeedGain values form one group: a minimum and maximum gain for azimuth and
        /// for range, plus a minimum and maximum speed.
        /// </summary>
        double TargetSpeedGainMaxGainAzimuth { get; set; }

        double TargetSpeedGainMinGainAzimuth { get; set; }

        double TargetSpeedGainMaxGainRange { get; set; }

        double TargetSpeedGainMinGainRange { get; set; }

        double TargetSpeedGainMaxSpeed { get; set; }

        double TargetSpeedGainMinSpeed { get; set; }

        int TargetSpeedScans { get; set; }

        double CoastExtendedTime { get; set; }

        double TargetTimeGainMaxGainAzimuth { get; set; }

        double TargetTimeGainMaxGainRange { get; set; }

        double TargetTimeGainMinGainAzimuth { get; set; }

        double TargetTimeGainMinGainRange { get; set; }

        double TargetTurnRate { get; set; }

        double TargetTurnAccel { get; set; }

        int TrackCanBeCreated { get; set; }

        int TrackCanExist { get; set; }

        bool ReportAsLost { get; set; }

        int Id { get; set; }

        string Name { get; set; }

        bool DefaultForVirtualAreas { get; set; }

        double MinPlotWeightATI { get; set; }

        /// <summary>
        /// ClutterControl has both Disabled and Off as separate members, and an unset value
        /// defaults to Disabled, the member numbered zero.
        /// </summary>
        Enums.ClutterControl ClutterControl { get; set; }

        double ClutterHoldMultiplier { get; set; }
    }
}
