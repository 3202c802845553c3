/*
 * Stores a geographic position in radians. The setters throw ArgumentOutOfRangeException for
 * latitudes beyond ±π/2 and longitudes beyond ±π, and the degree getters and ToString convert
 * back. The two-argument constructor assigns through the properties, so the checks apply there
 * too.
 */
using System;
using System.Reflection;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Common
{
    [Obfuscation(Exclude = true)]
    public class Coordinates : AuditableObject, ICoordinates
    {
        private double _latitude;
        private double _longitude;

        public Coordinates()
        {
        }

        public Coordinates(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude
        {
            get { return _latitude; }
            set
            {
                // Input must already be in radians, for example about 1.5708 for a pole. A value
                // of 0.5 is accepted, and GetLatitudeInDegrees then returns about 28.65.
                if (value > (Math.PI / 2)) throw new ArgumentOutOfRangeException("value", "Latitude value cannot be greater than 90.");
                if (value < -(Math.PI / 2)) throw new ArgumentOutOfRangeException("value", "Latitude value cannot be less than -90.");
                _latitude = value;
            }
        }
        public double Longitude
        {
            get { return _longitude; }
            set
            {
                if (value > Math.PI) throw new ArgumentOutOfRangeException("value", "Longitude value cannot be greater than PI (180 degrees).");
                if (value < -Math.PI) throw new ArgumentOutOfRangeException("value", "Longitude value cannot be less than -PI (-180 degrees).");
                _longitude = value;
            }
        }

        public double GetLatitudeInDegrees()
        {
            return _latitude*180/Math.PI;
        }

        public double GetLongitudeInDegrees()
        {
            return _longitude * 180 / Math.PI;
        }

        public override string ToString()
        {
            // Gives latitude, then a comma and space, then longitude, both in degrees with default
            // number formatting.
            return (GetLatitudeInDegrees() + ", " + GetLongitudeInDegrees());
        }
    }
}
