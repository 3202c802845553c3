/*
 * The XML form of a track update command. UniqueId names the track, and a single Payload element
 * carries the changes, which XmlSerializer turns into a derived payload class.
 */
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;

namespace Witness.Plugin.ICD001Interface.Commands
{
    using System;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace = "ICDNAV001-TrackCommand")]
    [XmlRoot(Namespace = "ICDNAV001-TrackCommand", IsNullable = false)]
    public class TrackCommand : IICD001Command, ISender
    {
        [XmlAttribute]
        public int MsgId { get; set; }
        
        [XmlAttribute]
        public DateTime MsgTimeStamp { get; set; }
        
        [XmlAttribute]
        public Guid UniqueId { get; set; }
        
        [XmlElement("Payload")]
        public TrackCommandPayload Payload { get; set; }

        public Sender Sender { get; set; }
    }

    /// <summary>
    /// XmlInclude registers TrackCommandPayloadUpdate as the derived class the serializer may
    /// create for this abstract Payload. The parser refuses any other payload.
    /// </summary>
    [XmlInclude(typeof(TrackCommandPayloadUpdate))]
    [XmlType(AnonymousType = true, Namespace = "ICDNAV001-TrackCommand")]
    public abstract class TrackCommandPayload
    {}

    /// <summary>
    /// These ints are cast by the parser to TrackUpdateMode, TrackFlags and ThreatTypes without a
    /// range check.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "ICDNAV001-TrackCommand")]
    public class TrackCommandPayloadUpdate : TrackCommandPayload
    {
        [XmlAttribute]
        public int Severity { get; set; }
        
        [XmlAttribute]
        public string Tag { get; set; }
        
        [XmlAttribute]
        public int UpdateMode { get; set; }
        
        [XmlAttribute]
        public int Flags { get; set; }

        /// <summary>
        /// Tag defaults to empty, so a payload with no Tag attribute passes an empty string, not
        /// null, into the track settings.
        /// </summary>
        public TrackCommandPayloadUpdate()
        {
            Tag = string.Empty;
        }
    }
}
