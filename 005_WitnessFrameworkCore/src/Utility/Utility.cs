using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Core.Utility
{
    /// <summary>
    /// Shared helpers: point-in-polygon, feature correlation, privilege check and byte-order swap.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Ray-casting test of whether the point lies inside the polygon, in the X/Y plane. The
        /// polygon may be open or closed (first point repeated last).
        /// </summary>
        public static bool ContainsPoint(this Vector3[] polygon, Vector3 point)
        {
            if (polygon == null || polygon.Length < 3) return false;

            var inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                var a = polygon[i];
                var b = polygon[j];
                if ((a.Y > point.Y) != (b.Y > point.Y) &&
                    point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// Similarity of two feature lists: 1 when equal, falling towards 0 as the Euclidean
        /// distance between them grows. Features beyond the shorter list are ignored.
        /// </summary>
        public static double CorrelateFeatures(List<double> original, List<double> observation)
        {
            var distance = Math.Sqrt(original.Zip(observation, (a, b) => (a - b) * (a - b)).Sum());
            return 1.0 / (1.0 + distance);
        }

        /// <summary>
        /// True when the process runs with administrator rights; false where that can't be told.
        /// </summary>
        public static bool HasAdministratorAccess()
        {
            try
            {
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reverses the byte order of a 32-bit integer (host order to big-endian and back on a
        /// little-endian machine).
        /// </summary>
        public static int SwapInt32(int value)
        {
            var v = (uint)value;
            return (int)((v >> 24) | ((v >> 8) & 0xFF00) | ((v << 8) & 0xFF0000) | (v << 24));
        }
    }
}
