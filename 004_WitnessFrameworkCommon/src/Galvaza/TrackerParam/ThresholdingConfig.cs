using Witness.Framework.Common.Galvaza.TrackerParam;
using YAXLib;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    /// <summary>
    /// Configuration class for Thresholding
    /// </summary>
    public class ThresholdingConfig : Config
    {
        /// <summary>
        /// WindowSizeSample -1 alongside WindowSizeWorld 5.0 sets the window size in metres by
        /// default. DeltaStop is left at 0.
        /// </summary>
        public ThresholdingConfig()
        {
            this.Active = true;
            this.Available = true;
            this.Delta = 30;
            this.OutputValue = 255;
            this.WindowSizeSample = -1;
            this.WindowSizeWorld = 5.0;
        }

        /// <summary>
        /// When Active is absent from the XML, YAXLib ignores the gap and uses true.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=true)]
        public bool Active { get; set; }

        public bool Available { get; set; }
        
        /// <summary>
        /// Threshold delta, the (winner - mean) value at which a range-azimuth bin becomes threshold positive
        /// </summary>
        public int Delta { get; set; }

        public int DeltaStop { get; set; }

        /// <summary>
        /// The output value to assign when thresholded
        /// </summary>
        public int OutputValue { get; set; }

        /// <summary>
        /// Size of the Thresholding window in range-azimuth bins
        /// </summary>
        public int WindowSizeSample { get; set; }

        /// <summary>
        /// Size of the Thresholding window in metres
        /// </summary>
        public double WindowSizeWorld { get; set; }

        public override string ToString()
        {
            return StringFormatProperties(typeof(ThresholdingConfig), new string[] { });
        }
    }
}
