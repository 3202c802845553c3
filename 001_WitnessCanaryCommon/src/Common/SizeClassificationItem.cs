/*
 * One classification result for a lane and section: carriageway, lane and section ids, their user
 * ids, the class, the recorded size and the speed.
 */
using Witness.Canary.Common.Interfaces;

namespace Witness.Canary.Common.Common
{
   public class SizeClassificationItem : ISizeClassificationItem
    {
        public int CarriageWayId { get; set; }

        public int LaneId { get; set; }

        public int SectionId { get; set; }

        public int LaneUserId { get; set; }

        public int SectionUserId { get; set; }

        public string Classification { get; set; }

        public double RecordedSize { get; set; }

        public double Speed { get; set; }
    }
}
