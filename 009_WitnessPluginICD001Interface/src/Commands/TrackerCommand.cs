/*
 * The XML form of a tracker command. CommandType selects what CommandParser does to the tracker
 * named by TrackerId: hide tracks, show tracks or move the radar.
 */
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;

namespace Witness.Plugin.ICD001Interface.Commands
{
    using System;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace = "ICDNAV001-TrackerCommand")]
    [XmlRoot(Namespace = "ICDNAV001-TrackerCommand", IsNullable = false)]
    public class TrackerCommand : IICD001Command, ISender
    {
        [XmlAttribute]
        public int MsgId { get; set; }
        
        [XmlAttribute]
        public DateTime MsgTimeStamp { get; set; }
        
        [XmlAttribute]
        public TrackerCommandType CommandType { get; set; }
        
        [XmlAttribute]
        public int TrackerId { get; set; }
        
        /// <summary>
        /// Only needed for MoveRadar. The hide and show commands ignore it.
        /// </summary>
        [XmlElement("Payload")]
        public TrackerCommandPayload Payload { get; set; }

        [XmlElement]
        public Sender Sender { get; set; }
    }

    /// <summary>
    /// XmlInclude registers TrackerCommandPayloadMove as the derived class the serializer may
    /// create for this abstract Payload.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "ICDNAV001-TrackerCommand")]
    [XmlInclude(typeof(TrackerCommandPayloadMove))]
    public abstract class TrackerCommandPayload
    {}

    /// <summary>
    /// The parser converts Latitude and Longitude into the radar position and stores Offset as the
    /// tracker's RadarOffset.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "ICDNAV001-TrackerCommand")]
    public class TrackerCommandPayloadMove : TrackerCommandPayload
    {
        [XmlAttribute]
        public double Offset { get; set; }
        
        [XmlAttribute]
        public double Latitude { get; set; }
        
        [XmlAttribute]
        public double Longitude { get; set; }
    }
}
