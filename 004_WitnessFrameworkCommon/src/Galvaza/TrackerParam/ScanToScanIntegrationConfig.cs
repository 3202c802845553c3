using Witness.Framework.Common.Galvaza.TrackerParam;
using YAXLib;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    /// <summary>
    /// Configuration class for scan-to-scan integration
    /// </summary>
    public class ScanToScanIntegrationConfig : Config
    {
        /// <summary>
        /// RecentWindowSize and both hit thresholds default to 0. Only FullWindowSize 32 and
        /// InstantVideoThreshold 255 are non-zero.
        /// </summary>
        public ScanToScanIntegrationConfig()
        {
            this.Active = true;
            this.FullWindowSize = 32;
            this.FullHitCountThreshold = 0;
            this.RecentWindowSize = 0;
            this.RecentHitCountThreshold = 0;
            this.IntegrationVideoThreshold = 0;
            this.InstantVideoThreshold = 255;
        }

        /// <summary>
        /// When Active is absent from the XML, YAXLib ignores the gap and uses true.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool Active { get; set; }

        /// <summary>
        /// Size of the full window in range-azimuth bins
        /// </summary>
        public int FullWindowSize { get; set; }

        /// <summary>
        /// Size of the recent window in range-azimuth bins
        /// </summary>
        public int RecentWindowSize { get; set; }

        /// <summary>
        /// Number of hits required in the full window
        /// </summary>
        public int FullHitCountThreshold { get; set; }

        /// <summary>
        /// Number of hits required in the recent window
        /// </summary>
        public int RecentHitCountThreshold { get; set; }

        /// <summary>
        /// Rolling average threshold
        /// </summary>
        public int IntegrationVideoThreshold { get; set; }

        /// <summary>
        /// Threshold for using when instant confirmed
        /// </summary>
        public int InstantVideoThreshold { get; set; }

        public override string ToString()
        {
            return StringFormatProperties(typeof(ScanToScanIntegrationConfig), new string[] { });
        }

        /// <summary>
        /// "new" hides the virtual Clone rather than overriding it, so a call through a Config
        /// reference runs Config.Clone. Both make the same shallow copy.
        /// </summary>
        public new object Clone()
        {
            return MemberwiseClone();
        }
    }
}
