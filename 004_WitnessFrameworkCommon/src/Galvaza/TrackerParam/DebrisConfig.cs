/*
 * Builds a full set of tracker-stage settings for debris detection: the constructor creates a
 * fresh config for each stage, then ConfigureDebris overwrites chosen values on those objects, so
 * the stages must exist before it runs. The block starts disabled. Clone, inherited from Config,
 * is a memberwise copy, so a clone shares the same stage objects as the original.
 */
using System;
using Witness.Framework.Common.Galvaza.TrackerParam;
using YAXLib;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class DebrisConfig : Config
    {
        public DebrisConfig()
        {
            Enabled = false;
            ClutterMapConfig = new ClutterMapConfig();
            ClutterCombineConfig = new ClutterCombineConfig();
            ThresholdingConfig = new ThresholdingConfig();
            ScanToScanIntegration = new ScanToScanIntegrationConfig();
            AreaBlankingConfig = new AreaBlankingConfig();
            PlotExtractionConfig = new PlotExtractionConfig();
            MhtTrackerConfig = new TrackerConfig();

            ConfigureDebris();
        }

        private void ConfigureDebris()
        {
            ClutterMapConfig.HoldAzimuthMult = 0;
            ClutterMapConfig.HoldRangeMult = 0;
            ClutterMapConfig.TimeConstant = 0.995;
            ClutterMapConfig.TimeConstantStartup = 0.4;
            ClutterMapConfig.StartupRevs = 8;
            ClutterMapConfig.SlowDecay = 2;
            ClutterMapConfig.UseFloor = 1;
            
            // These two gains equal ClutterCombineConfig's own constructor defaults, so its values
            // stay unchanged.
            ClutterCombineConfig.GainA = 1;
            ClutterCombineConfig.GainB = -1;

            // Replaces ThresholdingConfig defaults: window 5.0 becomes 8, Delta 30 becomes 16 and
            // OutputValue 255 becomes -1.
            ThresholdingConfig.WindowSizeWorld = 8;
            ThresholdingConfig.Delta = 16;
            ThresholdingConfig.OutputValue = -1;

            // Against ScanToScanIntegrationConfig defaults, the full and recent windows go from 32
            // and 0 to 16 and 6, and their hit thresholds from 0 and 0 to 10 and 3.
            ScanToScanIntegration.FullWindowSize = 16;
            ScanToScanIntegration.RecentWindowSize = 6;
            ScanToScanIntegration.FullHitCountThreshold = 10;
            ScanToScanIntegration.IntegrationVideoThreshold = 0;
            ScanToScanIntegration.RecentHitCountThreshold = 3;

            PlotExtractionConfig.StartRangeMetres = 0;
            PlotExtractionConfig.ThresholdStart = 0;
            PlotExtractionConfig.MinBlobWeight = 1;

            MhtTrackerConfig.InitialDelayScans = 100;
        }

        public Boolean Enabled { get; set; }
        
        public ClutterMapConfig ClutterMapConfig { get; set; }

        public ClutterCombineConfig ClutterCombineConfig { get; set; }

        public ThresholdingConfig ThresholdingConfig { get; set; }

        public ScanToScanIntegrationConfig ScanToScanIntegration { get; set; }

        public AreaBlankingConfig AreaBlankingConfig { get; set; }

        public PlotExtractionConfig PlotExtractionConfig { get; set; }

        public TrackerConfig MhtTrackerConfig { get; set; }

        public override string ToString()
        {
            // Each stage appears as a value through its own ToString.
            return StringFormatProperties(typeof(DebrisConfig), new string[] { });
        }
    }
}
