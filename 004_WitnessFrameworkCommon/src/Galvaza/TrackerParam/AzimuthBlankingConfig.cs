/*
 * Azimuth blanking settings. A new instance is inactive, with Threshold 90, MaximumBin 300,
 * BinTolerance 10 and ShowBlanking false. ToString formats through StringFormatProperties. Clone
 * uses MemberwiseClone, and since every property is a value type the copy is independent.
 */
using System;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class AzimuthBlankingConfig : Config
    {
        public bool Active { get; set; }

        public Int32 Threshold { get; set; }

        public Int32 MaximumBin { get; set; }

        public Int32 BinTolerance { get; set; }

        public Boolean ShowBlanking { get; set; }
        public AzimuthBlankingConfig()
        {
            Active = false;
            Threshold = 90;
            MaximumBin = 300;
            BinTolerance = 10;
            ShowBlanking = false;
        }
   
        public override string ToString()
        {
            return StringFormatProperties(typeof(AzimuthBlankingConfig));
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
