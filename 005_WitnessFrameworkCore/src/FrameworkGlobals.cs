/*
 * Holds one shared, process-wide geographic origin coordinate, which callers read and replace
 * through the static Origin property.
 */
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core
{
    /// <summary>
    /// Global Framework variables
    /// </summary>
    public static class FrameworkGlobals
    {
        private static ICoordinates _origin = new Coordinates(0.90043779, -0.024134849);

        /// <summary>
        /// Geographical origin for the EO/IR.
        /// </summary>
        public static ICoordinates Origin
        {
            get { return _origin; }
            set
            {
                // A null assignment is silently ignored, so the previous origin stays and Origin
                // never returns null.
                if (value != null)
                {
                    _origin = value;
                }
            }
        }

    }
}
