using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;

namespace Witness.Plugin.ICD100Protocol
{
    /// <summary>
    /// Root element holding the detections of one device.
    /// </summary>
    [XmlRoot(Namespace = "ICDNAV100-DeviceDetectionReport")]
    public class DeviceDetectionReport
    {
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer.
        /// </summary>
        public DeviceDetectionReport()
        {
        }

        /// <summary>
        /// A single live track. The device is the radar whose ObjectId equals the track's
        /// SenderId; with no such radar the Device element is left out.
        /// </summary>
        public DeviceDetectionReport(ITrack track, IEnumerable<IRadar> radars, IEnumerable<IRadarModel> radarModels, List<IClassification> classificationNames)
        {
            Reported = DateTime.UtcNow.ToLocalTime();
            var radar = radars.FirstOrDefault(r => r.ObjectId == track.SenderId);
            if (radar != null)
            {
                Device = new Device(radar, radarModels);
            }
            Detections = new List<Detection> { new Detection(track, classificationNames) };
        }

        /// <summary>
        /// Buffered tracks of one radar; an empty sequence gives no Detection elements.
        /// </summary>
        public DeviceDetectionReport(IEnumerable<ITrack> tracks, IRadar radar, IEnumerable<IRadarModel> radarModels, List<IClassification> classificationNames)
        {
            Reported = DateTime.UtcNow.ToLocalTime();
            Device = new Device(radar, radarModels);
            Detections = tracks.Select(t => new Detection(t, classificationNames)).ToList();
        }

        /// <summary>
        /// When the report was built, in local time.
        /// </summary>
        [XmlAttribute]
        public DateTime Reported { get; set; }

        /// <summary>
        /// The radar that detected the tracks.
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// Each detection is a repeated Detection element with no wrapping element.
        /// </summary>
        [XmlElement("Detection")]
        public List<Detection> Detections { get; set; }
    }
}
