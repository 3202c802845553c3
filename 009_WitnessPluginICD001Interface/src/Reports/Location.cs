/*
 * Copies a track's position, heading and speed into XML attributes, each rounded to two decimal
 * places. Lane, section and carriageway labels are added only when the track carries lane data
 * with usable values. The parameterless constructor lets XmlSerializer create the type when
 * reading.
 */
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    using System;

    using Framework.Interfaces;

    public class Location
    {
        public Location()
        {
        }

        public Location(ITrack track)
        {
            // Rounding keeps two decimals; for example, an X of 3.14159 becomes 3.14.
            this.X = Math.Round(track.Position.X, 2);
            this.Y = Math.Round(track.Position.Y, 2);
            this.Z = Math.Round(track.Position.Z, 2);
            this.DirectionDegs = Math.Round(track.DirectionDegrees, 2);
            this.Speed = Math.Round(track.SpeedMps, 2);

            // With no lane data, the three string attributes stay null, and XmlSerializer leaves
            // null attributes out of the element.
            if (track.LaneInfo == null)
            {
                return;
            }

            // A negative ID counts as unset. Zero and above are written as decimal text.
            if (track.LaneInfo.ReportedLaneID >= 0)
            {
                this.LaneUserId = track.LaneInfo.ReportedLaneID.ToString();
            }

            if (track.LaneInfo.ReportedSectionID >= 0)
            {
                this.SectionUserId = track.LaneInfo.ReportedSectionID.ToString();
            }

            if (!string.IsNullOrEmpty(track.LaneInfo.CarriagewayName))
            {
                this.CarriagewayName = track.LaneInfo.CarriagewayName;
            }
        }

        [XmlAttribute]
        public double X { get; set; }

        [XmlAttribute]
        public double Y { get; set; }

        [XmlAttribute]
        public double Z { get; set; }

        [XmlAttribute]
        public double DirectionDegs { get; set; }

        [XmlAttribute]
        public double Speed { get; set; }

        [XmlAttribute]
        public string LaneUserId { get; set; }

        [XmlAttribute]
        public string SectionUserId { get; set; }

        [XmlAttribute]
        public string CarriagewayName { get; set; }
    }
}
