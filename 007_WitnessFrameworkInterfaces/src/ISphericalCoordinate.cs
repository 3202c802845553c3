using System;

using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// <para>
    /// Specifies an position to move the camera to within the camera's default range, based on units of degrees. 
    /// Pan ranges from -180° to 180°. Zero is at the top of the dome. Tilt ranges from 0° to 90°. Zero is at the horizon. 
    /// For cameras that don't support tilt in degrees, specify tiltDefaultRange.
    /// </para>
    /// <para>
    /// SphericalCoordinates data type describes the azimuth/elevation coordinate of a PTZ device in the default range. 
    /// Pan is the horizontal component of the spherical coordinates. Tilt is the vertical component of the spherical coordinates.
    /// Zoom represents the zoom position of the device and correspond to the focal length of the device.
    /// </para>
    /// </summary>
    public interface ISphericalCoordinate : IEquatable<SphericalCoordinate>
    {
        //range 0 ~ 360; however, the setter may adjust this value to the range of -180 ~ 180 if required by the caller.
        /// <summary>
        /// Gets or sets the pan
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        double Pan { get; set; }

        //range 0 ~ 90
        /// <summary>
        /// Gets or sets the tilt 
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        double Tilt { get; set; }

        //range 0 ~ 1
        /// <summary>
        /// Gets or sets the zoom 
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        double Zoom { get; set; }

        /// <summary>
        /// Redeclared so callers can use text form, equality and hashing through the interface;
        /// Equals and GetHashCode must agree for use as dictionary keys.
        /// </summary>
        string ToString();
        
        /// <summary>
        /// Equality by value of pan, tilt and zoom.
        /// </summary>
        bool Equals(object obj);

        /// <summary>
        /// Must match Equals so equal coordinates hash alike.
        /// </summary>
        int GetHashCode();
    }
}
