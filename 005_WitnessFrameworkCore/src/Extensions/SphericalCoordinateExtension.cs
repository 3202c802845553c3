using System;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Core.Extensions
{
    /// <summary>
    /// Static class containing extension methods for <see cref="SphericalCoordinate"/>.
    /// </summary>
    public static class SphericalCoordinateExtension
    {
        /// <summary>
        /// Convert <see cref="SphericalCoordinate"/> to a <see cref="Vector3"/>.
        /// </summary>
        /// <param name="coordinate">The <see cref="SphericalCoordinate"/> to convert.</param>
        /// <returns>The <see cref="Vector3"/> equivalent.</returns>
        public static Vector3 ToVector(this SphericalCoordinate coordinate)
        {
            var pan = coordinate.Pan;
            var tilt = coordinate.Tilt;
            // Pan and tilt are radians and Zoom is the length. Tilt is elevation above the X-Y
            // plane and pan turns from X towards Y. Pan 0, tilt 0, zoom 5 gives (5, 0, 0).
            var z = coordinate.Zoom * Math.Sin(tilt);
            var y = coordinate.Zoom * Math.Cos(tilt) * Math.Sin(pan);
            var x = coordinate.Zoom * Math.Cos(tilt) * Math.Cos(pan);

            return new Vector3()
            {
                X = x,
                Y = y,
                Z = z
            };
        }
    }
}
