/*
 * Heartbeat body whose constructor fills in a fixed sender name and the local dispatch time, both
 * written as attributes.
 */
using System;
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    public class HeartbeatReport
    {
        public HeartbeatReport()
        {
            Sender = "Canary";
            Dispatched = DateTime.UtcNow.ToLocalTime();
        }

        [XmlAttribute]
        public string Sender { get; set; }

        [XmlAttribute]
        public DateTime Dispatched { get; set; }
    }
}
