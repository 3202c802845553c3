using System;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Extensions
{
    /// <summary>
    /// Static class containing Extension methods for ICoordinates interface.
    /// </summary>
    public static class CoordinateExtensions
    {
        /// <summary>
        /// Calculate the distance between two coordinates using the Haversine formula.
        /// http://en.wikipedia.org/wiki/Haversine_formula
        /// </summary>
        /// <param name="coord1">Coordinate one.</param>
        /// <param name="coord2">Coordinate two.</param>
        /// <returns>The calculated distance between the coordinates in metres.</returns>
        public static double CalcDistance(this ICoordinates coord1, ICoordinates coord2)
        {
            // Latitudes and longitudes go straight into Math.Sin and Math.Cos, so they must be in
            // radians. The earth radius is taken at the mean latitude of the two points.
            var midLat = (coord1.Latitude + coord2.Latitude)/2.0;
            var radiusOfEarth = GeoUtility.RadiusOfEarth(midLat);

            var deltaLat = coord2.Latitude - coord1.Latitude;
            var deltaLon = coord2.Longitude - coord1.Longitude;

            // Haversine term: the square of half the chord length between the points on a unit
            // sphere, from 0 to 1.
            var intermediateValue = (Math.Sin(deltaLat/2.0)*Math.Sin(deltaLat/2.0)) +
                                    (Math.Cos(coord1.Latitude)*Math.Cos(coord2.Latitude)*Math.Sin(deltaLon/2.0)* Math.Sin(deltaLon/2.0));

            // Central angle in radians; multiplying by the radius gives the arc length.
            var centralValue = 2.0 * Math.Atan2(Math.Sqrt(intermediateValue), Math.Sqrt(1.0 - intermediateValue));

            var distance = radiusOfEarth*centralValue;

            return distance;
        }

        /// <summary>
        /// Calculate coordinates from a bearing and distance from a start location.
        /// </summary>
        /// <param name="start">The start location.</param>
        /// <param name="bearing">The bearing to the second location.</param>
        /// <param name="distance">The distance between the locations.</param>
        /// <returns>A set of coordinates calculated from the parameters.</returns>
        public static Coordinates BearingAndDistanceToCoordinates(this ICoordinates start, double bearing, double distance)
        {
            if (start == null)
            {
                throw new ArgumentNullException("start");
            }
       
            var rEarth = GeoUtility.RadiusOfEarth(start.Latitude);
            // Bearing is in radians with 0 pointing north, and distance must be in the same unit
            // as the earth radius. The result is in radians.
            var lat = Math.Asin((Math.Sin(start.Latitude) * Math.Cos(distance/rEarth)) + (Math.Cos(start.Latitude) * Math.Sin(distance/rEarth) * Math.Cos(bearing)));
            var lon = start.Longitude + Math.Atan2(Math.Sin(bearing) * Math.Sin(distance/rEarth) * Math.Cos(start.Latitude), Math.Cos(distance/rEarth) - Math.Sin(start.Latitude)*Math.Sin(lat));

            return new Coordinates(lat, lon);
        }


        /// <summary>
        /// Calculate bearing between two coordinates.
        /// </summary>
        /// <param name="coord1">The source coordinates.</param>
        /// <param name="coord2">The destination coordinates.</param>
        /// <returns>The beaing between the two coordinates.</returns>
        public static double CalcBearing(this ICoordinates coord1, ICoordinates coord2)
        {
            var dLon = coord2.Longitude - coord1.Longitude;

            var y = Math.Sin(dLon)*Math.Cos(coord2.Latitude);
            var x = Math.Cos(coord1.Latitude)*Math.Sin(coord2.Latitude) -
                    Math.Sin(coord1.Latitude)*Math.Cos(coord2.Latitude)*Math.Cos(dLon);

            // Initial bearing in radians from -π to π, 0 being north and positive towards east.
            return Math.Atan2(y, x);
        }
    }
}
