/*
 * XML shape of the report that an alarm is cleared; OutgoingMessageQueue.ClearAlarm matches its
 * UniqueId against the ids of queued alarms.
 */
using Witness.Plugin.ICD002Interface.Interface;
using System;
using System.Xml.Serialization;

namespace Witness.Plugin.ICD002Interface.ICD002
{
    [XmlRoot(Namespace = "ICDNAV002-ClearedReport")]
    public class ClearedReport : IReport
    {
        [XmlAttribute()]
        public DateTime Reported { get; set; }
        [XmlAttribute()]
        public Guid UniqueId { get; set; }
        [XmlAttribute()]
        public uint SystemId { get; set; }
    }
}
