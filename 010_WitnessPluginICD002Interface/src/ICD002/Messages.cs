/*
 * XML message types for the ICD002 link, serialized with XmlSerializer. Incoming XML deserializes
 * into AcknowledgmentReport and AlarmAcceptedReport. AlarmReport is filled from an active alarm
 * and queued for sending. Scalar properties map to XML attributes.
 */
using System;
using System.Xml.Serialization;
using Witness.Plugin.ICD002Interface.Interface;

namespace Witness.Plugin.ICD002Interface.ICD002
{
    /// <summary>
    /// Each report class has its own XmlRoot namespace, so incoming XML must use the matching
    /// namespace to deserialize into this type.
    /// </summary>
    [XmlRoot(Namespace = "ICDNAV002-AcknowledgmentReport")]
    public class AcknowledgmentReport : IReport
    {
        [XmlAttribute]
        public DateTime Reported { get; set; }

        [XmlAttribute]
        public Guid UniqueId { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(Namespace = "ICDNAV002-AlarmAcceptedReport")]
    public class AlarmAcceptedReport : IReport
    {
        [System.Xml.Serialization.XmlAttribute()]
        public System.DateTime Reported { get; set; }
        
        [System.Xml.Serialization.XmlAttribute()]
        public System.Guid UniqueId { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(Namespace = "ICDNAV002-AlarmReport")]
    public class AlarmReport : IReport
    {
        [System.Xml.Serialization.XmlAttribute()]
        public System.DateTime Reported { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public System.Guid UniqueId { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public uint SystemId { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public long SensorId { get; set; }

        /// <summary>
        /// When no asset code is found on the alarm source or the radars, this is set to "NA".
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string ANV { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public int Type { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public AlarmSeverityList Severity { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string Description { get; set; }

        /// <summary>
        /// Event is the only child element, and it is set only for highway alarms. When it is null,
        /// XmlSerializer omits it, so health alarms carry attributes alone.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Event")]
        public EventData Event { get; set; }
    }

    public class EventData
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string Location { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public double Range { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public int Carriageway { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public int Lane { get; set; }
    }
}
