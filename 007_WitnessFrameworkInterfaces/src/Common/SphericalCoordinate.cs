/*
 * Holds a PTZ position as three settable doubles with value equality: two instances are equal when
 * Pan, Tilt and Zoom each match, and the hash mixes the same three fields.
 */
using System;

namespace Witness.Framework.Interfaces.Common
{
    /// <summary>
    /// Pan, tilt and zoom of a PTZ device (see <see cref="ISphericalCoordinate"/>).
    /// </summary>
    [Serializable]
    public class SphericalCoordinate : ISphericalCoordinate
    {
        public SphericalCoordinate()
        {
        }

        public SphericalCoordinate(double pan, double tilt, double zoom)
        {
            Pan = pan;
            Tilt = tilt;
            Zoom = zoom;
        }

        public double Pan { get; set; }

        public double Tilt { get; set; }

        public double Zoom { get; set; }

        public bool Equals(SphericalCoordinate other)
        {
            // A null argument gives false. double.Equals, unlike ==, counts NaN as equal to NaN,
            // so a coordinate holding NaN still equals itself.
            return other != null && Pan.Equals(other.Pan) && Tilt.Equals(other.Tilt) && Zoom.Equals(other.Zoom);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a SphericalCoordinate, including null, becomes null here and
            // so compares unequal.
            return Equals(obj as SphericalCoordinate);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 between fields keeps swapped pan and tilt values from giving
                // the same hash. Unchecked lets the multiply wrap instead of throw.
                return (((Pan.GetHashCode() * 397) ^ Tilt.GetHashCode()) * 397) ^ Zoom.GetHashCode();
            }
        }

        public override string ToString()
        {
            // The invariant culture keeps a dot as the decimal separator, e.g. "Pan 1.5, Tilt 0,
            // Zoom 2".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Pan {0}, Tilt {1}, Zoom {2}", Pan, Tilt, Zoom);
        }
    }
}
