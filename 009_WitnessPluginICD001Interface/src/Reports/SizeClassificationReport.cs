/*
 * Summarises vehicle size classifications over a time window as an XML report. Each of the two
 * constructors reads a different source message and groups its records by carriageway, lane,
 * section and classification. Each group yields one item with the record count and the mean speed
 * and size. Items are then sorted by the same four keys, so output order does not depend on input
 * order. Neither constructor sets Sender.
 */
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Canary.Common.Common;
    using Canary.Common.Interfaces;

    using Framework.Interfaces.EventArgs;

    /// <summary>
    /// XmlRoot sets the namespace of the root element, which a reader must match to deserialize the
    /// report.
    /// </summary>
    [XmlRoot(Namespace = "ICDNAV001-SizeClassificationReport")]
    public class SizeClassificationReport : ISender
    {
        public SizeClassificationReport()
        {
        }

        /// <summary>
        /// Builds the report from a lane block count event. Here TimePeriod is derived from the
        /// window rather than read from the message.
        /// </summary>
        public SizeClassificationReport(OnLaneBlockCountClassifyUpdatedEventArgs message)
        {
            this.Start = message.Start;
            this.End = message.End;
            // TimePeriod is the whole minutes between Start and End, truncated. A window of 14
            // minutes 50 seconds gives 14, and an End before Start gives a negative value.
            this.TimePeriod = (int)this.End.Subtract(this.Start).TotalMinutes;

            // The anonymous projection narrows each record to the fields the grouping and averages
            // need. Grouping on an anonymous type compares the four keys by value, so records that
            // share all four fall into one group. For example, three records for carriageway 1,
            // lane 2, section 0, class Car with speeds 20, 25 and 30 give one item with Count 3
            // and AverageSpeed 25.
            this.Classifications = (from c in message.CountClassifyData
                                    select
                                        new
                                        {
                                            c.CarriageWayId,
                                            c.LaneUserId,
                                            c.SectionUserId,
                                            c.SizeClassification,
                                            c.AverageSpeed,
                                            c.AverageSize
                                        }
                                           into i
                                           group i by new
                                           {
                                           i.CarriageWayId,
                                           i.LaneUserId,
                                           i.SectionUserId,
                                           i.SizeClassification
                                           } into g
                                           select new SizeClassificationItem
                                           {
                                               // Average cannot fail here, because every group
                                               // holds at least one record. An empty source yields
                                               // an empty list rather than null. The following
                                               // sorts order items by carriageway, then lane,
                                               // section and classification.
                                               CarriageWayId = g.Key.CarriageWayId,
                                               LaneId = g.Key.LaneUserId,
                                               SectionId = g.Key.SectionUserId,
                                               Classification = g.Key.SizeClassification,
                                               Count = g.Count(),
                                               AverageSpeed = g.Average(c => c.AverageSpeed),
                                               AverageSize = g.Average(c => c.AverageSize),
                                           })
                                           .OrderBy(i => i.CarriageWayId)
                                           .ThenBy(i => i.LaneId)
                                           .ThenBy(i => i.SectionId)
                                           .ThenBy(i => i.Classification)
                                           .ToList();
        }

        /// <summary>
        /// Builds the report from a size classification message. This message supplies its own
        /// TimePeriod, which is not recomputed from Start and End.
        /// </summary>
        public SizeClassificationReport(ISizeClassificationMessage message)
        {
            this.Start = message.Start;
            this.End = message.End;
            this.TimePeriod = message.TimePeriod;

            // Uses the same grouping, averaging and ordering as the other constructor. The
            // classification, speed and size are read from the Classification, Speed and
            // RecordedSize fields.
            this.Classifications = (from c in message.Classifications
                                    select
                                        new
                                        {
                                            c.CarriageWayId,
                                            c.LaneUserId,
                                            c.SectionUserId,
                                            c.Classification,
                                            c.Speed,
                                            c.RecordedSize
                                        }
                                                                                       into i
                                                                                       group i by new
                                                                                       {
                                                                                       i.CarriageWayId,
                                                                                       i.LaneUserId,
                                                                                       i.SectionUserId,
                                                                                       i.Classification
                                                                                       } into g
                                                                                       select new SizeClassificationItem
                                                                                       {
                                                                                           CarriageWayId = g.Key.CarriageWayId,
                                                                                           LaneId = g.Key.LaneUserId,
                                                                                           SectionId = g.Key.SectionUserId,
                                                                                           Classification = g.Key.Classification,
                                                                                           Count = g.Count(),
                                                                                           AverageSpeed = g.Average(c => c.Speed),
                                                                                           AverageSize = g.Average(c => c.RecordedSize),
                                                                                       })
                                .OrderBy(i => i.CarriageWayId)
                                .ThenBy(i => i.LaneId)
                                .ThenBy(i => i.SectionId)
                                .ThenBy(i => i.Classification)
                                .ToList();
        }

        [XmlAttribute]
        public DateTime Start { get; set; }

        [XmlAttribute]
        public DateTime End { get; set; }

        [XmlAttribute]
        public int TimePeriod { get; set; }

        /// <summary>
        /// Sender has no XML attribute marker, so when set it is written as a child element.
        /// </summary>
        public Sender Sender { get; set; }

        /// <summary>
        /// Items are written inside one Classifications wrapper element, each as a Classification
        /// element.
        /// </summary>
        [XmlArrayItem("Classification")]
        [XmlArray("Classifications")]
        public List<SizeClassificationItem> Classifications { get; set; }
    }

    /// <summary>
    /// One grouped row of the report, with all values written as XML attributes.
    /// </summary>
    public class SizeClassificationItem
    {
        [XmlAttribute]
        public int CarriageWayId { get; set; }

        [XmlAttribute]
        public int LaneId { get; set; }

        [XmlAttribute]
        public int SectionId { get; set; }

        [XmlAttribute]
        public string Classification { get; set; }

        /// <summary>
        /// Count is the number of source records in the group.
        /// </summary>
        [XmlAttribute]
        public int Count { get; set; }

        [XmlAttribute]
        public double AverageSize { get; set; }

        [XmlAttribute]
        public double AverageSpeed { get; set; }
    }
}
