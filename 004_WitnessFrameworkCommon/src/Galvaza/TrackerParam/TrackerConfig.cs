using System;
using System.Collections.Generic;
using System.Linq;
using YAXLib;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    /// <summary>
    /// Tracker tuning settings for one tracker; the constructor sets every default, so a freshly
    /// built instance is usable without any config file.
    /// </summary>
    public class TrackerConfig : Config
    {
        public TrackerConfig()
        {
            Active = true;
            Available = true;
            TargetCapacity = 200;
            TrackReportAddress = "127.0.0.1";
            // All 32 bits set, the largest uint value.
            TrackReportExtFlags = 4294967295; // bitflags
            TrackReportPort = 5080;
            TrackReportSenderId = 1;
            TrackReportType = 272; // WITNESS_TARGET_LOW_SPEED_RT2100
            UpdatePeriod = 1.0;



            LeavePlotsBeforeATI = 0.75;
            InitialDelayScans = 20;
            AutoCalculatePeriod = 1;
            MaxTrackingRange = 99999.0;
            ATItrackMargin = 1.0;
            ATItrackMarginTime = 0.0;
            ATIwakeAngle = 40.0;
            ATIwakeDistance = 10.0;
            ATIwakeTime = 10.0;
            ATIwakeRange = 1000.0;
            ATIshadowAngle = 1.0;
            ATIshadowDistance = 1.0;

            MaximumClusterAzimuthSizeDegrees = 90.0; // 0 = switch off

            HypothesisThresholdR = 0.2;
            RangeMeasurementVariance = 4.0;
            // Variance is the square of the standard deviation, so 0.22 * 0.22 is about 0.05.
            AzimuthMeasurementVariance = 0.05; // = (0.22)^2
            InitialRangeSizeVariance = 1.0;
            // 0.7 * 0.7 = 0.49, rounded up to 0.5.
            InitialAzimuthSizeVariance = 0.5; // = (0.7)^2

            // The four weights below add up to 0.35 + 0.15 + 0.35 + 0.15 = 1.0; keep that sum when
            // changing any one of them.
            WeightAzimuthError = 0.35;
            WeightAzimuthSizeError = 0.15;
            WeightRangeError = 0.35;
            WeightRangeSizeError = 0.15;


            DynamicLoadControl = 1;
            // This is a fraction of CPU, not a percentage, so 0.3 means 30 percent.
            DynamicLoadControlCpuMax = 0.3; // 30 percent
            ClutterTrackAgeLimit = 6;
            ShowPlotCount = false; // obsolete
            TrackReportProvisionals = true;
            // Both lists start empty here, but the setter on TrackerRegions accepts null and Clone
            // keeps that null.
            TrackerRegions = new List<AreaParamsPair>();
            CarriagewaysUsedForVirtualAreas = new List<int>();
        }

        public bool Active { get; set; }
        public bool Available { get; set; }
        public int TargetCapacity { get; set; }
        public string TrackReportAddress { get; set; }
        public uint TrackReportExtFlags { get; set; }
        public int TrackReportPort { get; set; }
        public bool TrackReportProvisionals { get; set; }
        public int TrackReportSenderId { get; set; }
        public int TrackReportType { get; set; }
        public double UpdatePeriod { get; set; }

        // BYTE : 1 = MHT,  0 = NNS
        // Deprecated. Effectively always use MHT - 1
        public int AssociationMode { get; set; }

        // BYTE : 1 = ATI,  0 = MTF
        // Deprecated. Effectively always use ATI - 1
        public int FilterMode { get; set; }

        // do not track plots just before ATI could result from an object 
        // that satisfies the plot/track association criteria. 
        // 0.75 equivalent to about 2 cells before wake cell (if ATI has moved by one complete cell)
        public double LeavePlotsBeforeATI { get; set; }


        // Leave tracker to catch up before providing any reports,
        // especially to trackfuser. Note, once begun reporting, there might be
        // a recalculation of the tracker performance by auto calulate, and rarely, 
        // the program may revert to the initial state if it cannot run in real time.
        public int InitialDelayScans { get; set; }

        // auto calcualte tracker performance every N scans - calculations take processing time
        public int AutoCalculatePeriod { get; set; }

        // BYTE:  default to switch this off   
        // Obsolete probably. Use DynamicLoadControl variables instead
        public double MinTrackingRange { get; set; }

        // Trackers ignore data outside this range
        public double MaxTrackingRange { get; set; }

		// BYTE 1: Allow track formation in MHT
        public int AllowATIinMHTcluster { get; set; }
		
        // ATI variables
        public double ATItrackMargin { get; set; }
        
        /// <summary>
        /// When the element is absent from an older file, YAXLib uses 0.0 instead of failing; this
        /// matches the constructor default.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0.0)]
        public double ATItrackMarginTime { get; set; }
        public double ATIwakeAngle { get; set; }
        public double ATIwakeDistance { get; set; }
        public double ATIwakeTime { get; set; }
        
        /// <summary>
        /// The 1000.0 here must stay equal to the constructor default, or loaded files and new
        /// instances will disagree.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 1000.0)]
        public double ATIwakeRange { get; set; }
        public double ATIshadowAngle { get; set; }
        public double ATIshadowDistance { get; set; }


        // plots are not clustered into the same gate if they are more than this azimuth angle apart.
        public double MaximumClusterAzimuthSizeDegrees { get; set; }

        // variables which require more careful tuning
        public double HypothesisThresholdR { get; set; }

        public double RangeMeasurementVariance { get; set; }
        public double AzimuthMeasurementVariance { get; set; }
        public double InitialRangeSizeVariance { get; set; }
        public double InitialAzimuthSizeVariance { get; set; }

        
        public double MeasThreshAzimuth { get; set; }
        public double MeasThreshRange { get; set; }

        // These should sum to 1.0
        public double WeightAzimuthError { get; set; }
        public double WeightAzimuthSizeError { get; set; }
        public double WeightRangeError { get; set; }
        public double WeightRangeSizeError { get; set; }


        // BYTE: 2:switch off 1:gate-size and CPU; 3:gate-size only. Turn off before 3.1.5.12.
 	    public int DynamicLoadControl { get; set; }

        public double DynamicLoadControlCpuMax { get; set; } // tracker actions if CPU peak value is above this fraction. normally 0.3
        
        // BYTE
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 6)]
        public int ClutterTrackAgeLimit { get; set; }


        // BYTE : show live plot counts on trackerpc
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool ShowPlotCount { get; set; }
        /// <summary>
        /// An absent element loads as null, and Clone then turns null into an empty list.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public List<int> CarriagewaysUsedForVirtualAreas { get; set; }


        //set this as null if you don't want to have tracker regions on tracker.
        public List<AreaParamsPair> TrackerRegions { get; set; }


        public override string ToString()
        {
            // TrackerRegions is left out of the text, so region contents never appear in logs.
            return StringFormatProperties(typeof(TrackerConfig), new string[] { "TrackerRegions" });
        }


        /// <summary>
        /// Deep copy. The carriageway list is copied, and each region is cloned so the copy shares
        /// no mutable AreaParamsPair with the original.
        /// </summary>
        public override object Clone()
        {
            var cloneElement = (TrackerConfig)base.Clone();

            // If the source list is null, the clone gets an empty list rather than null.
            cloneElement.CarriagewaysUsedForVirtualAreas = CarriagewaysUsedForVirtualAreas != null
                                                               ? new List<int>(
                                                                     CarriagewaysUsedForVirtualAreas.Select(c => c).
                                                                         ToList())
                                                               : new List<int>();

            // Unlike the carriageway list, a null region list stays null, so a clone keeps "no
            // tracker regions".
            cloneElement.TrackerRegions = TrackerRegions != null
                ? new List<AreaParamsPair>(TrackerRegions.Select(t => t.Clone() as AreaParamsPair).ToList())
                : null;

            return cloneElement;
        }
    }
}
