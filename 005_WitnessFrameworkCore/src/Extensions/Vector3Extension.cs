using System;
using System.Collections.Generic;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Core.Extensions
{
    /// <summary>
    /// Static class containing extension methods for <see cref="Vector3"/>.
    /// </summary>
    public static class Vector3Extension
    {
        /// <summary>
        /// Substract one <see cref="Vector3"/> instance from another.
        /// </summary>
        /// <param name="a">A <see cref="Vector3"/> instance.</param>
        /// <param name="b">A <see cref="Vector3"/> instance to substract from <paramref name="a"/>.</param>
        /// <returns>The <see cref="Vector3"/> representing <paramref name="a"/> - <paramref name="b"/></returns>
        public static Vector3 Minus(this Vector3 a, Vector3 b)
        {
            return new Vector3()
            {
                X = a.X - b.X,
                Y = a.Y - b.Y,
                Z = a.Z - b.Z
            };
        }

        /// <summary>
        /// Add one <see cref="Vector3"/> instance to another.
        /// </summary>
        /// <param name="a">A <see cref="Vector3"/> instance.</param>
        /// <param name="b">A <see cref="Vector3"/> instance to add to <paramref name="a"/>.</param>
        /// <returns>The <see cref="Vector3"/> representing <paramref name="a"/> + <paramref name="b"/></returns>
        public static Vector3 Plus(this Vector3 a, Vector3 b)
        {
            return new Vector3()
            {
                X = a.X + b.X,
                Y = a.Y + b.Y,
                Z = a.Z + b.Z
            };
        }

        /// <summary>
        /// Vectors as a length.
        /// </summary>
        /// <param name="a">The <see cref="Vector3"/> containing the start position.</param>
        /// <param name="b">The <see cref="Vector3"/> containing the end position.</param>
        /// <returns>A double representing the distance between the two vectors.</returns>
        public static double DistanceTo(this Vector3 a, Vector3 b)
        {
            // Straight-line distance over all three axes.
            var square = new Func<double, double>(d => d*d);
            var squareRoot = (Func<double, double>)Math.Sqrt;

            return squareRoot(square(a.X - b.X) + square(a.Y - b.Y) + square(a.Z - b.Z));
        }

        public static Vector3 VectorAtOffset(this IVector3 vectorToOffset, IVector3 altVector, double offset)
        {
            // Works in X and Y only, and Z of the result stays at its default. The result lies on
            // the line from vectorToOffset through altVector, offset beyond altVector: (0,0) to
            // (3,4) with offset 1 gives (3.6, 4.8). A negative offset stops short. Coincident
            // points make distance 0, and the divisions then give NaN.
            var xDistance = altVector.X - vectorToOffset.X;
            var yDistance = altVector.Y - vectorToOffset.Y;
            var distance = Math.Sqrt(xDistance * xDistance + yDistance * yDistance);

            xDistance /= distance;
            yDistance /= distance;

            var offsetVector = new Vector3()
                                    {
                                        X = vectorToOffset.X + xDistance * (distance + offset),
                                        Y = vectorToOffset.Y + yDistance * (distance + offset)
                                    };

            return offsetVector;
        }

        /// <summary>
        /// Get the heading directly between two vectors.
        /// </summary>
        /// <param name="a">The origin <see cref="Vector3"/>.</param>
        /// <param name="b">The end <see cref="Vector3"/>.</param>
        /// <returns>The heading directly from <paramref name="a"/> to <paramref name="b"/>.</returns>
        public static double AngleTo(this Vector3 a, Vector3 b)
        {
            // Converts the mathematical angle (from +X, anticlockwise) into compass degrees
            // clockwise from +Y. A target along +Y gives 0, along +X gives 90, along -Y gives 180,
            // along -X gives 270.
            var azimuthD =  360 + (Math.PI / 2 - (Math.Atan2(b.Y - a.Y, b.X - a.X) + 2 * Math.PI)) * 180 / Math.PI;
            if (azimuthD < 0)
            {
                return 360 + azimuthD;
            }
            else if (azimuthD > 359)
            {
                return azimuthD - 360;
            }

            return azimuthD;
        }

        /// <summary>
        /// Calculate coordinates relative to a vector.
        /// </summary>
        /// <param name="a">The source vector.</param>
        /// <param name="origin">The coordinates of the origin of the source vector.</param>
        /// <returns>The new coordinates.</returns>
        public static ICoordinates CalculateLatLong(this Vector3 a, ICoordinates origin)
        {
            if (origin == null)
            {
               return null;
            }

            // Same compass convention as AngleTo but in radians, normalised to 0 to 2π, as
            // BearingAndDistanceToCoordinates expects. Z is ignored, and X and Y must be in the
            // earth radius unit.
            var azimuth = Math.PI/2 - Math.Atan2(a.Y, a.X);
            if (azimuth < 0)
            {
                azimuth += 2 * Math.PI;
            }

            var range = Math.Sqrt(a.X*a.X + a.Y*a.Y);
            return origin.BearingAndDistanceToCoordinates(azimuth, range);
        }

        /// <summary>
        /// Calculate correlation coefficient between vectors.
        /// </summary>
        /// <param name="a">The first vector.</param>
        /// <param name="b">The second vector.</param>
        /// <returns>The correlation coefficient between the two vectors.</returns>
        public static double CorrelationCoefficient(this Vector3 a, Vector3 b)
        {
            var dotProduct = DotProduct(a, b);
            return dotProduct / (DotProduct(a, a) - dotProduct + DotProduct(b, b));
        }

        /// <summary>
        /// Calculate angle between vectors.
        /// </summary>
        /// <param name="a">The first vector.</param>
        /// <param name="b">The second vector.</param>
        /// <returns>The angle between the two vectors.</returns>
        public static double AngleBetween(this Vector3 a, Vector3 b)
        {
            // Result is in degrees, 0 to 180. A zero-length vector divides zero by zero and gives
            // NaN.
            return Math.Acos(DotProduct(a, b) / (Magnitude(a) * Magnitude(b))) * 180 / Math.PI;
        }

        /// <summary>
        /// Get an <see cref="Vector3"/> a certain distance along a certain heading.
        /// </summary>
        /// <param name="a">The starting <see cref="Vector3"/>.</param>
        /// <param name="heading">The heading to travel.</param>
        /// <param name="distance">The distance to travel.</param>
        /// <returns>The <see cref="Vector3"/> a certain distance along a certain heading.</returns>
        public static Vector3 FromHeadingAndDistance(this Vector3 a, double heading, double distance)
        {
            // Heading is in radians, clockwise from +Y: 0 moves along +Y and π/2 along +X. AngleTo
            // returns degrees, so convert its result before passing it here. Z is always reset to
            // 0.
            return new Vector3()
            {
                X =  a.X + distance * Math.Sin(heading),
                Y = a.Y + distance * Math.Cos(heading),
                Z = 0
            };
        }

        /// <summary>
        /// Convert <see cref="Vector3"/> to <see cref="SphericalCoordinate"/>.
        /// </summary>
        /// <param name="v">The <see cref="Vector3"/> to convert.</param>
        /// <returns>The <see cref="SphericalCoordinate"/> equivalent.</returns>
        public static SphericalCoordinate ToSpherical(this Vector3 v)
        {
            return GeoUtility.FromVector(v);
        }

        private static double DotProduct(Vector3 a, Vector3 b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        private static double Magnitude(this Vector3 a)
        {
            return Math.Sqrt(Math.Pow(a.X, 2) + Math.Pow(a.Y, 2) + Math.Pow(a.Z, 2));
        }

        /// <summary>
        /// Return intersection points of a circle and a line defined as 2 points.
        /// http://stackoverflow.com/questions/13053061/circle-line-intersection-points
        /// </summary>
        /// <param name="centre">The centre of the circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        /// <param name="point1">First point forming the line.</param>
        /// <param name="point2">Second point forming the line.</param>
        /// <returns>A list of intersection points between the circle and a line between two points.</returns>
        public static List<Vector3> FindIntersections(this Vector3 centre, double radius, Vector3 point1, Vector3 point2)
        {
            // Treats the line as P = point1 + t·(point2 − point1) and solves a·t² + b·t + c = 0
            // for points at radius from centre. t is not limited to 0 to 1, so points beyond
            // either end are returned too. Only X and Y are used.
            var dx = point2.X - point1.X;
            var dy = point2.Y - point1.Y;

            var a = dx*dx + dy*dy;
            var b = 2*(dx*(point1.X - centre.X) + dy*(point1.Y - centre.Y));
            var c = (point1.X - centre.X)*(point1.X - centre.X) + (point1.Y - centre.Y)*(point1.Y - centre.Y) - radius*radius;

            var det = b*b - 4*a*c;

            // A near-zero a means the two points coincide and define no line. A negative
            // discriminant means the line misses the circle. Both give an empty list.
            if ((a <= 0.0000001d) || (det < 0))
            {
                return new List<Vector3>();
            }
            else if (Math.Abs(det) < double.Epsilon)
            {
                // Tangent case. double.Epsilon is the smallest positive double, so this branch
                // runs only for a discriminant of exactly zero.
                var t = -b/(2.0d*a);

                return new List<Vector3>
                {
                    new Vector3()
                    {
                        X = point1.X + t*dx, 
                        Y = point1.Y + t*dy
                    }
                };
            }
            else
            {
                // Example: centre (0,0), radius 1, points (-2,0) and (2,0) give t1 = 0.75 and t2 =
                // 0.25, so (1,0) then (-1,0). The roots are rounded to float before use.
                var t1 = (float)((-b + Math.Sqrt(det)) / (2 * a));
                var t2 = (float)((-b - Math.Sqrt(det)) / (2 * a));

                return new List<Vector3>
                {
                    new Vector3()
                    {
                        X = point1.X + t1 * dx,
                        Y = point1.Y + t1 * dy
                    },
                    new Vector3()
                    {
                        X = point1.X + t2 * dx,
                        Y = point1.Y + t2 * dy
                    }
                };
            }
        }
    }
}
