/*
 * Wraps one or many tracks in a report root, converting each with the same radar, model and
 * classification lookups.
 */
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    using System.Collections.Generic;
    using System.Linq;

    using Canary.Common.Common;
    using Canary.Common.Interfaces;

    using Framework.Interfaces;

    [XmlRoot(Namespace = "ICDNAV001-TrackReport")]
    public class TrackReport : ISender
    {
        public TrackReport()
        {
        }

        public TrackReport(ITrack track, IEnumerable<IRadar> radars, IEnumerable<IRadarModel> radarModels, List<IClassification> classificationNames)
        {
            // The single-track form builds a one-element list, so its output has the same shape as
            // the batch form.
            this.Tracks = new List<Track> { new Track(track, radars, radarModels, classificationNames) };
        }

        public TrackReport(IEnumerable<ITrack> tracks, IEnumerable<IRadar> radars, IEnumerable<IRadarModel> radarModels, List<IClassification> classificationNames)
        {
            // Conversion runs eagerly in ToList. An empty input yields an empty list, and the
            // report then has no Track elements.
            this.Tracks = tracks.Select(t => new Track(t, radars, radarModels, classificationNames)).ToList();
        }

        public Sender Sender { get; set; }

        [XmlElement("Track")]
        public List<Track> Tracks { get; set; }
    }
}
