/*
 * Converts between geographic positions, local vectors and spherical coordinates, and measures
 * ellipsoidal distance and radius. FromLatLong turns a position given in degrees into a vector
 * from an origin, using that origin's bearing and distance. The distance and radius helpers take
 * radians and return meters.
 */
using System;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Core.Utility
{
	public static class GeoUtility
	{
		/// <summary>
		/// Ra also serves as the major axis in DistVincenty, while Rb is used only by
		/// RadiusOfEarth.
		/// </summary>
		private const double Ra = 6378137;                    // earth semimajor axis in meters
		private const double Rb = 6356752.3;                  // earth semiminor axis in meters

		/// <summary>
		/// A null origin gives the zero vector. Latitude and longitude are in degrees and are
		/// converted to radians before the bearing and distance are taken.
		/// </summary>
		public static Vector3 FromLatLong(double latitude, double longitude, ICoordinates origin)
		{
			if (origin == null)
			{
				return default(Vector3);
			}
			var c = GetCoordinatesFromDegrees(latitude, longitude);
			return default(Vector3).FromHeadingAndDistance(origin.CalcBearing(c), origin.CalcDistance(c));
		}

		/// <summary>
		/// Geocentric radius at latitude lat, given in radians: at 0 it returns Ra, and at π/2 it
		/// returns Rb.
		/// </summary>
		public static double RadiusOfEarth(double lat)
		{
			const double r1 = Ra  * Ra;
			const double r2 = Rb  * Rb;

			var c1 = Math.Pow(r1 * Math.Cos(lat), 2);
			var d1 = Math.Pow(r2 * Math.Sin(lat), 2);

			var c2 = Math.Pow(Ra * Math.Cos(lat), 2);
			var d2 = Math.Pow(Rb * Math.Sin(lat), 2);

			return Math.Sqrt((c1 + d1) / (c2 + d2));
		}

		/// <summary>
		/// Inputs are in radians, and the result is in meters rounded to millimetres. It returns 0
		/// for coincident points and also when lambda does not settle within 1e-12 in 100
		/// iterations, so a result of 0 does not prove the points coincide.
		/// </summary>
		public static double DistVincenty(double lat1, double lon1, double lat2, double lon2)
		{
			const double f = 1 / 298.257223563;  // WGS84 ellipsoid params
			const double minorAxis = 6356752.314245;
			var l = lon2 - lon1;
			var u1 = Math.Atan((1 - f) * Math.Tan(lat1));
			var u2 = Math.Atan((1 - f) * Math.Tan(lat2));
			var sinU1 = Math.Sin(u1);
			var cosU1 = Math.Cos(u1);
			var sinU2 = Math.Sin(u2);
			var cosU2 = Math.Cos(u2);
			var lambda = l;

			const double tolerance = 1e-12;
			var iterLimit = 100;

			double  sinLambda;
			double cosLambda;
			double sinSigma;
			double cosSigma;            
			double sigma;
			double cosSqAlpha;
			double cos2SigmaM;
			double lambdaP;
			do
			{
				sinLambda = Math.Sin(lambda);
				cosLambda = Math.Cos(lambda);
				sinSigma = Math.Sqrt((cosU2 * sinLambda) * (cosU2 * sinLambda) + (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda));
				if (sinSigma == 0) return 0;  // co-incident points
				cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
				sigma = Math.Atan2(sinSigma, cosSigma);
				var sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
				cosSqAlpha = 1 - sinAlpha * sinAlpha;
				cos2SigmaM = cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha;
				// When cosSqAlpha is 0 and the numerator is 0, the division gives NaN, which is
				// replaced by 0.
				if (double.IsNaN(cos2SigmaM))
					cos2SigmaM = 0;  // equatorial line: cosSqAlpha=0 (§6)

				var c = f / 16 * cosSqAlpha * (4 + f * (4 - 3 * cosSqAlpha));
				lambdaP = lambda;
				lambda = l + (1 - c) * f * sinAlpha * (sigma + c * sinSigma * (cos2SigmaM + c * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
			} while (Math.Abs(lambda - lambdaP) > tolerance && --iterLimit > 0);

			if (iterLimit == 0) return 0;  // formula failed to converge

			var uSq = cosSqAlpha * (Ra * Ra - minorAxis * minorAxis) / (minorAxis * minorAxis);
			var a = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
			var b = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
			var deltaSigma = b * sinSigma * (cos2SigmaM + b / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM) - b / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));

			var s = minorAxis * a * (sigma - deltaSigma);
			s = Math.Round(s, 3); // round to 1mm precision
			return s;
		}

		/// <summary>
		/// Returns heading, elevation and magnitude in that order. Elevation is the signed asin of
		/// z over the magnitude, and it becomes ±π/2 when |z| reaches the magnitude, which keeps
		/// Asin in range. Heading is atan2(y, x) in (−π, π] when x is nonzero; for x = 0 it is π/2
		/// for positive y and 1.5π for negative y. For example, (3, 4, 0) gives heading about
		/// 0.927, elevation 0 and magnitude 5, and the zero vector gives (0, 0, 0).
		/// </summary>
		public static SphericalCoordinate FromVector(Vector3 v)
		{
			double thesta;
			double heading;
			var magnitude = (Math.Sqrt(v.X*v.X + v.Y*v.Y + v.Z*v.Z));

			if (Math.Abs(magnitude - 0) < double.Epsilon)
			{
				return new SphericalCoordinate(0, 0, 0);
			}

			if (Math.Abs(v.Z) >= magnitude)
			{
				thesta = v.Z > 0 ? Math.PI/2 : -Math.PI/2;
			}
			else if (Math.Abs(v.Z - 0) < double.Epsilon)
			{
				thesta = 0;
			}
			else
			{
				thesta = v.Z > 0 ? Math.Asin(Math.Abs(v.Z)/magnitude) :
					-Math.Asin(Math.Abs(v.Z)/magnitude);
			}

			if (Math.Abs(v.X - 0) > double.Epsilon)
			{
				heading = Math.Atan2(v.Y, v.X);
			}
			else if (Math.Abs(thesta - Math.PI/2) < double.Epsilon)
			{
				heading = 0;
			}
			else if (v.Y > 0)
			{
				heading = Math.PI/2;
			}
			else if (v.Y < 0)
			{
				heading = Math.PI*1.5;
			}
			else
			{
				heading = 0;
			}
			return new SphericalCoordinate(heading, thesta, magnitude);
		}

		private static ICoordinates GetCoordinatesFromDegrees(double latitude, double longitude)
		{
			// Degrees are converted to radians, the unit that Coordinates is built with here.
			return new Coordinates(latitude*Math.PI/180, longitude*Math.PI/180);
		}
	}
}
