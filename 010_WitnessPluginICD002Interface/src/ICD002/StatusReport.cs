/*
 * XML shape of a status report: a root in its own namespace carries the report time and system id
 * as attributes, with one Status element per sensor and one Fault element per fault inside it. The
 * XmlElement attributes on the lists give repeated elements with no wrapper element around them.
 * The constructors create the lists, so an empty report serializes with no children and callers
 * can add to the lists at once.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Witness.Plugin.ICD002Interface.ICD002
{
    [XmlRoot(Namespace = "ICDNAV002-StatusReport")]
    public class StatusReport
    {
        public StatusReport()
        {
            Status = new List<Status>();
        }
        [XmlAttribute()]
        public DateTime Reported { get; set; }
        [XmlElement("Status")]
        public List<Status> Status { get; set; }
        [XmlAttribute()]
        public uint SystemId { get; set; }
    }

    [XmlRoot("Status")]
    public class Status
    {
        public Status()
        {
            Fault = new List<Fault>();
        }
        [XmlAttribute()]
        public long SensorId { get; set; }
        [XmlAttribute()]
        public string ANV { get; set; }
        [XmlAttribute()]
        public bool InUse { get; set; }
        [XmlAttribute()]
        public StatusTypeList Type { get; set; }
        [XmlElement("Fault")]
        public List<Fault> Fault { get; set; }
    }

    [XmlRoot("Fault")]
    public class Fault
    {
        [XmlAttribute()]
        public FaultTypeList Type { get; set; }
    }

    /// <summary>
    /// Members are written by name in the Type attribute, so renaming one changes what goes over
    /// the wire.
    /// </summary>
    public enum StatusTypeList
    {
        NotConnected,
        NoCommunications,
        Connected,
        /// <summary>
        /// The sensor is online; the status reports its operational state and faults.
        /// </summary>
        OperationalState,
        /// <summary>
        /// The sensor is not online; the status reports its communication state.
        /// </summary>
        CommunicationState
    }

    public enum FaultTypeList
    {
        LowPriorityFault,
        MediumPriorityFault,
        HighPriorityFault,
    }

    public enum AlarmSeverityList
    {
        Low,
        Normal,
        High,
    }
}
