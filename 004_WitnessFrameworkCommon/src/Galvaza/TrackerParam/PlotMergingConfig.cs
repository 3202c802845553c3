/*
 * Plot merging settings. The parameterless constructor sets Mode 3 and margins of 2 degrees and 1
 * metre, and a second constructor adjusts these for a product mode. Neither constructor sets
 * Active, so it starts false while Available starts true. ToString formats through
 * StringFormatProperties.
 */
using System;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class PlotMergingConfig : Config
    {
        public PlotMergingConfig()
        {
            Available = true;
            MarginDegrees = 2.0;
            MarginMetres = 1.0;
            MaxMergedAzimuthDegrees = 30.0;
            MaxMergedAzimuthMetres = 100.0;
            MaxMergedRangeMetres = 100.0;
            MinMergedAzimuthDegrees = 0.3;
            MinMergedAzimuthMetres = 0.3;
            MinMergedRangeMetres = 0.3;
            Mode = 3;
        }

        /// <summary>
        /// Runs the parameterless constructor first and then overrides Mode and the margins. Marine
        /// gives Mode 2, 5 metres and 0 degrees, and Land restates Mode 3, 1 metre and 2 degrees.
        /// Any other mode leaves the result equal to new PlotMergingConfig().
        /// </summary>
        public PlotMergingConfig(ProductMode productMode) : this()
        {
            switch (productMode)
            {
                case ProductMode.Marine:
                    Mode = 2;
                    MarginMetres = 5.0;
                    MarginDegrees = 0.0;
                    break;
                case ProductMode.Land:
                    Mode = 3;
                    MarginMetres = 1.0;
                    MarginDegrees = 2.0;
                    break;
            }
        }

        public bool Active { get; set; }

        public bool Available { get; set; }

        /// <summary>
        /// Neither constructor sets KeepComponents, so it starts at 0.
        /// </summary>
        public Int32 KeepComponents { get; set; }

        public Double MarginDegrees { get; set; }

        public Double MarginMetres { get; set; }

        public Double MaxMergedAzimuthDegrees { get; set; }

        public Double MaxMergedAzimuthMetres { get; set; }

        public Double MaxMergedRangeMetres { get; set; }

        public Double MinMergedAzimuthDegrees { get; set; }

        public Double MinMergedAzimuthMetres { get; set; }

        public Double MinMergedRangeMetres { get; set; }

        public Int32 Mode { get; set; }

        public override string ToString()
        {
            return StringFormatProperties(typeof(PlotMergingConfig));
        }
    }
}
