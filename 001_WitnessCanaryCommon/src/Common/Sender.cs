/*
 * A sender's id and network endpoint; XmlSerializer writes all three properties as attributes
 * rather than elements.
 */
using System.Xml.Serialization;

namespace Witness.Canary.Common.Common
{
    public class Sender
    {
        [XmlAttribute]
        public string SenderId { get; set; }

        [XmlAttribute]
        public string NetworkAddress { get; set; }
        [XmlAttribute]
        public int NetworkPort { get; set; }
    }
}
