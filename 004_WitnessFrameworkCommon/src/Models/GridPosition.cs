namespace Witness.Framework.Common.Models
{
    /// <summary>
    /// A position on a national grid in metres. X is the northing and Y the easting, as the
    /// Swedish grids (SWEREF 99, RT 90) name them.
    /// </summary>
    public struct GridPosition
    {
        /// <summary>
        /// Creates a grid position.
        /// </summary>
        /// <param name="x">The northing in metres.</param>
        /// <param name="y">The easting in metres.</param>
        public GridPosition(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Gets the northing in metres.
        /// </summary>
        public double X { get; }

        /// <summary>
        /// Gets the easting in metres.
        /// </summary>
        public double Y { get; }
    }
}
