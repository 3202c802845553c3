/*
 * Converts one framework track into its XML form. Identifiers and rounded sizes are written as
 * attributes. Location, status, geographic data, any alarms and the reporting radar are written as
 * child elements in a common-types namespace. The radar and model lists are used only for lookup,
 * and the classification names are passed on to the track status.
 */
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Framework.Interfaces;

    public class Track : ComplexTypeBase
    {
        public Track()
        {
        }

        public Track(ITrack track, IEnumerable<IRadar> radars, IEnumerable<IRadarModel> radarModels, List<IClassification> classificationNames)
        {
            this.Id = track.TrackId;
            this.DbId = track.UniqueId.ToString();
            this.SizeInAz = Math.Round(track.SizeAzimuthMetres, 2);
            this.SizeInRange = Math.Round(track.SizeRangeMetres, 2);
            // Reported takes the NTP time as given, while the status entries convert their times
            // to local time.
            this.Reported = track.NtpDateTime;

            this.Location = new Location(track);
            this.GeoData = new GeoData(track.GeoCoordinates);
            this.Status = new TrackStatus(track, classificationNames);
            // Both the threat and its alarm list must be present. Otherwise Alarms stays null and
            // no Alarm elements are written.
            if (track.Threat != null && track.Threat.Alarms != null)
            {
                this.Alarms = track.Threat.Alarms.Select(a => new TrackAlarm(a)).ToList();
            }

            // The reporting radar is the first one whose ObjectId equals the track's SenderId.
            // With no match, the Radar element is omitted.
            var radar = radars.FirstOrDefault(r => r.ObjectId == track.SenderId);
            if (radar != null)
            {
                this.Radar = new Radar(radar, radarModels);
            }
        }

        [XmlAttribute]
        public long Id { get; set; }

        [XmlAttribute]
        public string DbId { get; set; }

        [XmlAttribute]
        public double SizeInAz { get; set; }

        [XmlAttribute]
        public double SizeInRange { get; set; }

        [XmlElement(Namespace = "ICDNAV001-CommonTypes")]
        public Location Location { get; set; }

        [XmlElement(Namespace = "ICDNAV001-CommonTypes")]
        public TrackStatus Status { get; set; }

        [XmlElement(Namespace = "ICDNAV001-CommonTypes")]
        public GeoData GeoData { get; set; }

        /// <summary>
        /// Each alarm is written as a repeated Alarm element with no wrapper.
        /// </summary>
        [XmlElement("Alarm", Namespace = "ICDNAV001-CommonTypes")]
        public List<TrackAlarm> Alarms { get; set; }

        [XmlElement(Namespace = "ICDNAV001-CommonTypes")]
        public Radar Radar { get; set; }
    }
}
