using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IPositioned - a positioned object relative to a CMU origin
    /// </summary>
    public interface IPositioned : ICenterPosition
    {
        /// <summary>
        /// The actual device location in lat/lon
        /// </summary>
        ICoordinates GeoCoordinates { get; }

        /// <summary>
        /// Gets or sets the Z order of the object. means the object is drawn on top od other objects
        /// </summary>
        /// <value>The Z order.</value>
        int? ZOrder { get; set; }

        /// <summary>
        /// Move the object within the site by the amount specified
        /// </summary>
        /// <param name="offset"></param>
        void Move(Vector3 offset);
    }
}
