/*
 * XML-serialisable camera report: CameraReport packs a camera's id, activity, move source and
 * tracked target into a Camera element under its own namespace, and Camera inherits a creation
 * timestamp from ComplexTypeBase.
 */
using System;
using System.Xml.Serialization;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Interfaces;

namespace Witness.Plugin.ICD001Interface.Reports
{
    public class Camera : ComplexTypeBase
    {
        [XmlAttribute]
        public int CameraId { get; set; }

        [XmlAttribute]
        public bool Active { get; set; }

        [XmlAttribute]
        public CameraMoveSourceType MoveType { get; set; }

        [XmlAttribute]
        public int TrackId { get; set; }

        [XmlAttribute]
        public string UniqueTrackId { get; set; }

        public Camera()
        {

        }
    }

    [XmlRoot(Namespace = "ICDNAV001-CameraReport")]
    public class CameraReport : ISender
    {
        public CameraReport()
        {

        }

        public CameraReport(int cameraId, bool active, CameraMoveSourceType moveType, int trackId, Guid uniqueTrackId)
        {
            var trackIdAsString = uniqueTrackId.ToString();

            // An empty Guid becomes null, so the UniqueTrackId attribute is left out of the XML.
            // Any other Guid is written in its default hyphenated text form.
            if (uniqueTrackId == Guid.Empty)
            {
                trackIdAsString = null;
            }

            Camera = new Camera
            {
                CameraId = cameraId,
                Active = active,
                MoveType = moveType,
                TrackId = trackId,
                UniqueTrackId = trackIdAsString
            };
        }

        public Sender Sender { get; set; }

        public Camera Camera { get; set; }
    }
}
