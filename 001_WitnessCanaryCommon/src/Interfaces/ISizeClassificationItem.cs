/*
 * Settable record of one size classification. It holds carriageway, lane and section ids, plus
 * LaneUserId and SectionUserId, a class label, the recorded size and the speed.
 */
namespace Witness.Canary.Common.Interfaces
{
    public interface ISizeClassificationItem
    {
        int CarriageWayId { get; set; }

        int LaneId { get; set; }

        int SectionId { get; set; }

        int LaneUserId { get; set; }

        int SectionUserId { get; set; }

        string Classification { get; set; }

        double RecordedSize { get; set; }

        double Speed { get; set; }
    }
}
