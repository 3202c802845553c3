using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    public interface ICountClassify : System.ICloneable
    {
        /// <summary>
        /// Minimum sightings of a tracker before it is included in counting and classification. Anything for less than that
        /// is considered to be clutter
        /// </summary>
        int MinimumSightings { get; set; }

        /// <summary>
        /// Period over which counts are gathered.
        /// </summary>
        int IntegrationPeriod { get; set; }

        /// <summary>
        /// Carriageways and sections that counting applies to.
        /// </summary>
        List<ICarriagewaySelection> CarriageWays { get; set; }

        List<ISizeClassification> SizeClassifications { get; set; }
    }
}
