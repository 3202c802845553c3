/*
 * The XML form of a camera command. CommandParser reads it from a CameraCommand root in this
 * namespace, and its values travel as attributes.
 */
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;

namespace Witness.Plugin.ICD001Interface.Commands
{
    using System;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace = "ICDNAV001-CameraCommand")]
    [XmlRoot(Namespace = "ICDNAV001-CameraCommand", IsNullable = false)]
    public class CameraCommand : IICD001Command, ISender
    {
        [XmlAttribute]
        public int MsgId { get; set; }
        
        [XmlAttribute]
        public DateTime MsgTimeStamp { get; set; }
        
        [XmlAttribute]
        public CameraCommandType CommandType { get; set; }
        
        [XmlAttribute]
        public int CameraId { get; set; }

        /// <summary>
        /// This has no attribute, so XmlSerializer reads it as an optional child element. When it
        /// is present, the parser compares it with the connection's IP.
        /// </summary>
        public Sender Sender { get; set; }
    }
}
