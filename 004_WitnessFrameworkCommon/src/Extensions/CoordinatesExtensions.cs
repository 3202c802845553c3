using System;
using Witness.Framework.Common.Models;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Extensions
{
    /// <summary>
    /// Map projections of geographic coordinates.
    /// </summary>
    public static class CoordinatesExtensions
    {
        #region SWEREF 99 TM parameters

        /// <summary>
        /// GRS 80 semi-major axis in metres.
        /// </summary>
        private const double SemiMajorAxis = 6378137.0;

        /// <summary>
        /// GRS 80 flattening.
        /// </summary>
        private const double Flattening = 1.0 / 298.257222101;

        private const double CentralMeridianDegrees = 15.0;

        private const double ScaleFactor = 0.9996;

        private const double FalseNorthing = 0.0;

        private const double FalseEasting = 500000.0;

        #endregion

        /// <summary>
        /// Projects WGS 84 coordinates onto the SWEREF 99 TM grid (Gauss-Krüger on GRS 80, central
        /// meridian 15°E, scale 0.9996, false easting 500000 m). WGS 84 and SWEREF 99 are taken as
        /// the same datum. For example, 59.3293°N 18.0686°E gives X (northing) about 6580743 and
        /// Y (easting) about 674572.
        /// </summary>
        /// <param name="coordinates">The coordinates; read through the Get...InDegrees methods.</param>
        /// <returns>The grid position, X northing and Y easting in metres.</returns>
        public static GridPosition SwerefGridPosition(this ICoordinates coordinates)
        {
            var e2 = Flattening * (2.0 - Flattening);
            var n = Flattening / (2.0 - Flattening);
            var rectifyingRadius = SemiMajorAxis / (1.0 + n) * (1.0 + (n * n / 4.0) + (Math.Pow(n, 4) / 64.0));

            // Coefficients for the conformal latitude.
            var a = e2;
            var b = ((5.0 * e2 * e2) - Math.Pow(e2, 3)) / 6.0;
            var c = ((104.0 * Math.Pow(e2, 3)) - (45.0 * Math.Pow(e2, 4))) / 120.0;
            var d = 1237.0 * Math.Pow(e2, 4) / 1260.0;

            // Krüger series coefficients.
            var beta1 = (n / 2.0) - (2.0 * n * n / 3.0) + (5.0 * Math.Pow(n, 3) / 16.0) + (41.0 * Math.Pow(n, 4) / 180.0);
            var beta2 = (13.0 * n * n / 48.0) - (3.0 * Math.Pow(n, 3) / 5.0) + (557.0 * Math.Pow(n, 4) / 1440.0);
            var beta3 = (61.0 * Math.Pow(n, 3) / 240.0) - (103.0 * Math.Pow(n, 4) / 140.0);
            var beta4 = 49561.0 * Math.Pow(n, 4) / 161280.0;

            var latitude = coordinates.GetLatitudeInDegrees() * Math.PI / 180.0;
            var longitude = coordinates.GetLongitudeInDegrees() * Math.PI / 180.0;
            var deltaLongitude = longitude - (CentralMeridianDegrees * Math.PI / 180.0);

            var sinLatitude = Math.Sin(latitude);
            var sin2 = sinLatitude * sinLatitude;
            var conformalLatitude = latitude - (sinLatitude * Math.Cos(latitude) * (a + (b * sin2) + (c * sin2 * sin2) + (d * sin2 * sin2 * sin2)));

            var xi = Math.Atan(Math.Tan(conformalLatitude) / Math.Cos(deltaLongitude));
            var etaArgument = Math.Cos(conformalLatitude) * Math.Sin(deltaLongitude);
            var eta = 0.5 * Math.Log((1.0 + etaArgument) / (1.0 - etaArgument));

            var northing = (ScaleFactor * rectifyingRadius * (xi
                + (beta1 * Math.Sin(2.0 * xi) * Math.Cosh(2.0 * eta))
                + (beta2 * Math.Sin(4.0 * xi) * Math.Cosh(4.0 * eta))
                + (beta3 * Math.Sin(6.0 * xi) * Math.Cosh(6.0 * eta))
                + (beta4 * Math.Sin(8.0 * xi) * Math.Cosh(8.0 * eta)))) + FalseNorthing;
            var easting = (ScaleFactor * rectifyingRadius * (eta
                + (beta1 * Math.Cos(2.0 * xi) * Math.Sinh(2.0 * eta))
                + (beta2 * Math.Cos(4.0 * xi) * Math.Sinh(4.0 * eta))
                + (beta3 * Math.Cos(6.0 * xi) * Math.Sinh(6.0 * eta))
                + (beta4 * Math.Cos(8.0 * xi) * Math.Sinh(8.0 * eta)))) + FalseEasting;

            return new GridPosition(northing, easting);
        }
    }
}
