/*
 * Alarm payload types: Payload is an empty base that lets Alarm.Payload hold subtypes, and its
 * XmlInclude lists HighwaysAlarmSourcePayload so XmlSerializer accepts that subtype there. Both
 * types share the alarm report namespace. The subtype copies section, lane, carriageway, rule
 * subtype, distance and location from a highway alarm source.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Core;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Plugin.ICD001Interface.Reports
{

    [XmlInclude(typeof(HighwaysAlarmSourcePayload))]
    [XmlType(AnonymousType = true, Namespace = "ICDNAV001-AlarmReport")]
    public class Payload
    {
    }

    [XmlType(AnonymousType = true, Namespace = "ICDNAV001-AlarmReport")]
    public class HighwaysAlarmSourcePayload : Payload
    {
        public HighwaysAlarmSourcePayload()
        { }

        public HighwaysAlarmSourcePayload(IHighwaysAlarmSource alarmSource)
        {
            SectionId = alarmSource.ReportedSectionId;
            LaneId = alarmSource.ReportedLaneId;
            CarriagewayId = alarmSource.ReportedCarriagewayId;


            // With TransportMode set, the location's X and Y are written straight out as latitude
            // and longitude in invariant culture at full precision. Otherwise the position is
            // computed from FrameworkGlobals.Origin, and GeoData formats it to eight decimals.
            GeoData = alarmSource.Location.TransportMode ? new GeoData
            {
                Latitude = alarmSource.Location.X.ToString(CultureInfo.InvariantCulture),
                Longitude = alarmSource.Location.Y.ToString(CultureInfo.InvariantCulture),
            } : new GeoData(alarmSource.Location.CalculateLatLong(FrameworkGlobals.Origin));

            Distance = new Distance(alarmSource.OriginDistance);

            SubType = alarmSource.RuleSubType;
            // Left null when the source's name is null or empty, so no empty attribute is written.
            if (!string.IsNullOrEmpty(alarmSource.CarriagewayName))
            {
                CarriagewayName = alarmSource.CarriagewayName;
            }
        }

        [XmlAttribute]
        public RuleSubType SubType { get; set; }

        [XmlElement]
        public Distance Distance { get; set; }

        [XmlElement]
        public GeoData GeoData { get; set; }

        [XmlAttribute]
        public Int32 SectionId { get; set; }

        [XmlAttribute]
        public Int32 LaneId { get; set; }

        [XmlAttribute]
        public Int32 CarriagewayId { get; set; }

        [XmlAttribute]
        public string CarriagewayName { get; set; }
    }
}
