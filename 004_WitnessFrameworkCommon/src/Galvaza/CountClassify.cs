using System.Collections.Generic;
using System.Linq;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Count and classify settings of a lane block: which carriageways and sections are counted,
    /// the size bands tracks are classified into, and how tracks are gathered.
    /// </summary>
    public class CountClassify : ICountClassify
    {
        /// <summary>
        /// Starts with empty carriageway and size classification lists.
        /// </summary>
        public CountClassify()
        {
            CarriageWays = new List<ICarriagewaySelection>();
            SizeClassifications = new List<ISizeClassification>();
        }

        /// <summary>
        /// Number of sightings a track needs before it is counted and classified; tracks seen
        /// fewer times are taken as clutter.
        /// </summary>
        public int MinimumSightings { get; set; }

        /// <summary>
        /// Period, in seconds, over which counts are gathered; older tracks are dropped from a
        /// section's count.
        /// </summary>
        public int IntegrationPeriod { get; set; }

        /// <summary>
        /// Carriageways and sections that counting applies to.
        /// </summary>
        public List<ICarriagewaySelection> CarriageWays { get; set; }

        /// <summary>
        /// Size bands, tried in list order.
        /// </summary>
        public List<ISizeClassification> SizeClassifications { get; set; }

        #region ICloneable Members

        /// <summary>
        /// The clone has its own lists, which hold the same selection and size band objects.
        /// </summary>
        public object Clone()
        {
            var countClassify = (CountClassify)MemberwiseClone();
            if (CarriageWays != null)
            {
                countClassify.CarriageWays = CarriageWays.ToList();
            }
            if (SizeClassifications != null)
            {
                countClassify.SizeClassifications = SizeClassifications.ToList();
            }
            return countClassify;
        }

        #endregion
    }
}
