using System;
using System.Collections.Generic;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces.Common;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Job L3: GeoUtility, the vector/spherical/coordinate extensions and Area containment.
    /// </summary>
    public class GeometryTests
    {
        // Flinders Peak to Buninyong, the published worked example for Vincenty's formulae
        // (Geoscience Australia): 54972.271 m on WGS84, forward azimuth 306°52'05.37".
        private const double FlindersLat = -37.951033417, FlindersLon = 144.424867889;
        private const double BuninyongLat = -37.652821139, BuninyongLon = 143.926495528;
        private const double GeodesicMetres = 54972.271;
        private const double AzimuthDegrees = 306 + 52 / 60.0 + 5.37 / 3600.0;

        private static double Rad(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        private static Vector3 V(double x, double y, double z = 0)
        {
            return new Vector3 { X = x, Y = y, Z = z };
        }

        [Theory]
        [InlineData(FlindersLat, FlindersLon, BuninyongLat, BuninyongLon, GeodesicMetres)]
        // Along the equator (the cos²α = 0 branch) a quarter turn is a·π/2 = 10018754.171 m.
        [InlineData(0.0, 0.0, 0.0, 90.0, 10018754.171)]
        public void DistVincentyGivesTheWgs84Geodesic(double lat1, double lon1, double lat2, double lon2, double metres)
        {
            Assert.Equal(metres, GeoUtility.DistVincenty(Rad(lat1), Rad(lon1), Rad(lat2), Rad(lon2)), 0.002);
        }

        [Fact]
        public void FromLatLongPlacesThePointByRangeAndBearingAndCalculateLatLongReturnsIt()
        {
            var origin = new Coordinates(Rad(FlindersLat), Rad(FlindersLon));

            var v = GeoUtility.FromLatLong(BuninyongLat, BuninyongLon, origin);

            // A spherical model: within 0.5 % of the geodesic and 0.25° of its azimuth.
            Assert.Equal(GeodesicMetres, V(0, 0).DistanceTo(v), GeodesicMetres * 0.005);
            Assert.Equal(AzimuthDegrees, V(0, 0).AngleTo(v), 0.25);
            var back = v.CalculateLatLong(origin);
            Assert.Equal(Rad(BuninyongLat), back.Latitude, 1e-6);
            Assert.Equal(Rad(BuninyongLon), back.Longitude, 1e-6);
        }

        [Fact]
        public void VectorsMeasureAndConvertToSphericalAndBack()
        {
            var a = V(1, 2, 3);
            var d = V(-2, 6, -9).Minus(a);                      // (-3, 4, -12), length 13

            Assert.Equal(13.0, a.DistanceTo(V(-2, 6, -9)), 1e-12);
            Assert.Equal(90.0, a.AngleTo(V(5, 2)), 1e-9);       // due +X is compass east

            var s = d.ToSpherical();
            Assert.Equal(13.0, s.Zoom, 1e-12);
            Assert.Equal(Math.PI - Math.Atan(4.0 / 3.0), s.Pan, 1e-12);
            Assert.Equal(-Math.Atan(12.0 / 5.0), s.Tilt, 1e-12);
            var r = s.ToVector();
            Assert.Equal(d.X, r.X, 1e-9);
            Assert.Equal(d.Y, r.Y, 1e-9);
            Assert.Equal(d.Z, r.Z, 1e-9);

            // X = 0 takes FromVector's own branch for the pan.
            var south = V(0, -5).ToSpherical().ToVector();
            Assert.Equal(0.0, south.X, 1e-9);
            Assert.Equal(-5.0, south.Y, 1e-9);
        }

        [Fact]
        public void AreaContainsOnlyPointsInsideItsNotchedOutlineAndFollowsAMove()
        {
            // An open outline with a V notch cut down from the top to (5, 3): (5, 5) is in it.
            var area = new Area(new List<Vector3> { V(0, 0), V(10, 0), V(10, 10), V(5, 3), V(0, 10) });

            Assert.True(area.ContainsPoint(V(2, 5)));
            Assert.True(area.ContainsPoint(V(8, 5)));
            Assert.False(area.ContainsPoint(V(5, 5)));
            Assert.False(area.ContainsPoint(V(-1, 5)));

            area.Move(V(100, 0));
            Assert.False(area.ContainsPoint(V(2, 5)));
            Assert.True(area.ContainsPoint(V(102, 5)));
        }
    }
}
