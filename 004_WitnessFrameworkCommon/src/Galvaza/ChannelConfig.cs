/*
 * Holds one channel's processing settings (area blanking, plot extraction, plot merging and
 * tracker) on top of the per-channel base settings. The constructors always fill all four
 * sections. Clone gives deep copies, CompareTo sorts channels by descending id, and ToString
 * builds a sectioned text dump.
 */
using System;
using System.Text;
using Witness.Framework.Common.Galvaza.TrackerParam;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    public class ChannelConfig : PerChannelConfig, IComparable
    {
        public AreaBlankingConfig AreaBlankingConfig { get; set; }
        public PlotExtractionConfig PlotExtractionConfig { get; set; }
        public PlotMergingConfig PlotMergingConfig { get; set; }
        public TrackerConfig TrackerConfig { get; set; }

        public ChannelConfig()
        {
            AreaBlankingConfig = new AreaBlankingConfig();
            PlotExtractionConfig = new PlotExtractionConfig();
            PlotMergingConfig = new PlotMergingConfig();
            TrackerConfig = new TrackerConfig();
        }

        /// <summary>
        /// Runs the default constructor first and then replaces only the plot merging section, so
        /// it is the only section that depends on the product mode.
        /// </summary>
        public ChannelConfig(ProductMode productMode) : this()
        {
            PlotMergingConfig = new PlotMergingConfig(productMode);
        }

        /// <summary>
        /// A null argument returns -1, which places this instance before the null. The id
        /// comparison is negated so higher ids sort first: ids 1 and 3 give 1.CompareTo(3) = -1,
        /// times -1 = 1, so channel 3 precedes channel 1. Any other argument type throws on the
        /// cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null) return -1;

            var c = (ChannelConfig)obj;
            return ChannelId.CompareTo(c.ChannelId) * -1;
        }

        /// <summary>
        /// Replaces each section on the copy with that section's own clone, so the copy and the
        /// original share no section objects.
        /// </summary>
        public override object Clone()
        {
            var c = (ChannelConfig)base.Clone();

            c.AreaBlankingConfig = (AreaBlankingConfig)AreaBlankingConfig.Clone();
            c.PlotExtractionConfig = (PlotExtractionConfig)PlotExtractionConfig.Clone();
            c.PlotMergingConfig = (PlotMergingConfig)PlotMergingConfig.Clone();
            c.TrackerConfig = (TrackerConfig)TrackerConfig.Clone();

            return c;
        }

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine("---------------------- Channel: [" + ChannelId + "] ----------------------");
            s.AppendLine("{DynamicResource AreaBlanking:}");
            s.AppendLine(AreaBlankingConfig.ToString());
            s.AppendLine("{DynamicResource PlotExtraction:}");
            s.AppendLine(PlotExtractionConfig.ToString());
            s.AppendLine("{DynamicResource PlotMerging:}");
            s.AppendLine(PlotMergingConfig.ToString());
            s.AppendLine("{DynamicResource Tracker:}");
            s.AppendLine(TrackerConfig.ToString());
            return s.ToString();
        }
    }
}
