/*
 * Plot extraction settings. A new instance is active and available, with StartRangeMetres 5, blob
 * maxima of 30 degrees, 100 metres of azimuth and 100 metres of range, MinSpanLengthSamples 1,
 * MinBlobWeight 2 and CentroidMode 0. The Min blob sizes and ThresholdStop are not set, so they
 * start at 0. ToString formats through StringFormatProperties.
 */
using YAXLib;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class PlotExtractionConfig : Config
    {
        public PlotExtractionConfig()
        {
            Active = true;
            Available = true;
            StartRangeMetres = 5.0;
            MaxBlobAzimuthDegrees = 30.0;
            MaxBlobAzimuthMetres = 100.0;
            MaxBlobRangeMetres = 100.0;
            MinSpanLengthSamples = 1;
            MinBlobWeight = 2;
            ThresholdStart = 0;
            CentroidMode = 0;
        }

        public bool Active { get; set; }

        public bool Available { get; set; }

        public double MaxBlobAzimuthDegrees { get; set; }

        public double MaxBlobAzimuthMetres { get; set; }

        public double MaxBlobRangeMetres { get; set; }

        public double MinBlobAzimuthDegrees { get; set; }

        public double MinBlobAzimuthMetres { get; set; }

        public double MinBlobRangeMetres { get; set; }

        public int MinSpanLengthSamples { get; set; }

        public int MinBlobWeight { get; set; }

        public double StartRangeMetres { get; set; }

        public int ThresholdStart { get; set; }

        public int ThresholdStop { get; set; }

        /// <summary>
        /// CentroidMode falls back to 0 when it is missing from YAXLib XML, so files without it
        /// still load.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int CentroidMode { get; set; }

        public override string ToString()
        {
            return StringFormatProperties(typeof(PlotExtractionConfig));
        }
    }
}
