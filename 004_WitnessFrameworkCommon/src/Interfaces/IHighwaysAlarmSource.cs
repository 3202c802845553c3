/*
 * Extends an alarm source with road location and motion details: carriageway, lane and section ids
 * and their reported counterparts, plus range, speed, tailgate distance, origin distance and
 * carriageway name.
 */
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Interfaces
{
    public interface IHighwaysAlarmSource : IAlarmSource
    {
        double Range { get; set; }
        int CarriagewayId { get; set; }
        int LaneId { get; set; }
        double SpeedMps { get; set; }
        double TailGateDistance { get; set; }
        int SectionId { get; set; }
        int ReportedSectionId { get; set; }
        int ReportedLaneId { get; set; }
        int ReportedCarriagewayId { get; set; }
        int OriginDistance { get; set; }
        string CarriagewayName { get; set; }
    }
}
