/*
 * A carriageway within a lane block, built from nodes, lanes and sections, with profiles, a time
 * restriction, a tracker channel and a camera preset position. CreateAreas takes the tracker list,
 * and ContainsPoint and TrackDirectionOk are checks against a position and a track.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Shows how sections are managed within a lane block
    /// </summary>
    public interface ILaneCarriageway : IPositioned, ICenterPosition, IUIProperties, System.ICloneable
    {
        /// <summary>
        /// Id and CarriagewayId are two separate ints on the same object.
        /// </summary>
        int Id { get; set; }

        int CarriagewayId { get; set; }

        string Name { get; set; }

        int OriginDistance { get; set; }

        bool Active { get; set; }

        bool HideTracks { get; set; }

        bool ShowSectionLabels { get; set; }

        bool ReverseDirection { get; set; }

        List<ILaneNode> Nodes { get; set; }

        List<ILaneDetails> Lanes { get; set; }

        List<ILaneSection> Sections { get; set; }

        List<ICarriagewayProfile> CarraigeWayProfiles { get; set; }

        int TrackerChannel { get; set; }

        IDateTimeRestriction TimeRestriction { get; set; }

        Vector3 PresetPosition { get; set; }

        double CameraHeightOffset { get; set; }

        void CreateAreas(List<ITracker> trackers);

        /// <summary>
        /// Returns nothing, so any outcome is left on the track or the carriageway rather than
        /// returned.
        /// </summary>
        void TrackDirectionOk(ITrack track);

        void SetLengthInformation();

        bool ContainsPoint(Vector3 vector3);

        void ResetIds();
    }
}
