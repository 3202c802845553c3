using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Plugin.ICD100Protocol
{
    /// <summary>
    /// One tracked object as a device detected it: position, motion, size, geo position,
    /// classification and threat, written as XML attributes.
    /// </summary>
    public class Detection
    {
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer.
        /// </summary>
        public Detection()
        {
        }

        /// <summary>
        /// Values are rounded to two decimals and the geo position to eight, in the invariant
        /// culture. A track with no threat record is reported as Unknown with no broken rules.
        /// </summary>
        public Detection(ITrack track, List<IClassification> classificationNames)
        {
            TrackId = track.TrackId;
            UniqueId = track.UniqueId.ToString();
            // The track's NTP time as it stands, with no local time conversion.
            Reported = track.NtpDateTime;

            X = Math.Round(track.Position.X, 2);
            Y = Math.Round(track.Position.Y, 2);
            Z = Math.Round(track.Position.Z, 2);
            DirectionDegs = Math.Round(track.DirectionDegrees, 2);
            Speed = Math.Round(track.SpeedMps, 2);
            SizeInAz = Math.Round(track.SizeAzimuthMetres, 2);
            SizeInRange = Math.Round(track.SizeRangeMetres, 2);

            // Without geo coordinates both attributes stay null and are left out.
            if (track.GeoCoordinates != null)
            {
                Latitude = track.GeoCoordinates.GetLatitudeInDegrees().ToString("0.00000000", CultureInfo.InvariantCulture);
                Longitude = track.GeoCoordinates.GetLongitudeInDegrees().ToString("0.00000000", CultureInfo.InvariantCulture);
            }

            Classification = track.ClassificationType.GetClassificationName(classificationNames);
            ClassificationProbability = Math.Round(track.ClassificationProbability, 2);

            Threat = ThreatTypes.Unknown;
            if (track.Threat != null)
            {
                Threat = track.Threat.ThreatType;
                // Rules 3, 7 and 12 become "3,7,12"; with none broken the attribute is left out.
                if (track.Threat.RulesBroken != null && track.Threat.RulesBroken.Length > 0)
                {
                    BrokenRules = string.Join(",", track.Threat.RulesBroken.Select(r => r.ToString(CultureInfo.InvariantCulture)));
                }
            }
        }

        /// <summary>
        /// The track id given by the tracker.
        /// </summary>
        [XmlAttribute]
        public int TrackId { get; set; }

        /// <summary>
        /// The track's UniqueId as text.
        /// </summary>
        [XmlAttribute]
        public string UniqueId { get; set; }

        /// <summary>
        /// When the track was recorded (its NTP time).
        /// </summary>
        [XmlAttribute]
        public DateTime Reported { get; set; }

        /// <summary>
        /// Position in metres from the origin.
        /// </summary>
        [XmlAttribute]
        public double X { get; set; }

        [XmlAttribute]
        public double Y { get; set; }

        [XmlAttribute]
        public double Z { get; set; }

        /// <summary>
        /// Heading in degrees.
        /// </summary>
        [XmlAttribute]
        public double DirectionDegs { get; set; }

        /// <summary>
        /// Speed in metres per second.
        /// </summary>
        [XmlAttribute]
        public double Speed { get; set; }

        /// <summary>
        /// Size across the beam, in metres.
        /// </summary>
        [XmlAttribute]
        public double SizeInAz { get; set; }

        /// <summary>
        /// Size along the beam, in metres.
        /// </summary>
        [XmlAttribute]
        public double SizeInRange { get; set; }

        /// <summary>
        /// Latitude in degrees, with eight decimals.
        /// </summary>
        [XmlAttribute]
        public string Latitude { get; set; }

        /// <summary>
        /// Longitude in degrees, with eight decimals.
        /// </summary>
        [XmlAttribute]
        public string Longitude { get; set; }

        /// <summary>
        /// The classification's name from the configured classification models.
        /// </summary>
        [XmlAttribute]
        public string Classification { get; set; }

        [XmlAttribute]
        public double ClassificationProbability { get; set; }

        [XmlAttribute]
        public ThreatTypes Threat { get; set; }

        /// <summary>
        /// Comma-separated ids of the rules the track has broken.
        /// </summary>
        [XmlAttribute]
        public string BrokenRules { get; set; }
    }
}
