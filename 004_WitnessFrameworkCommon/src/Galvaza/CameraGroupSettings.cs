using System;
using System.Xml.Serialization;
using Witness.Framework.Interfaces.Common;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Settings for how a camera group tracks and idles, stored under the element name "Behaviour"
    /// by both the XmlSerializer and YAXLib.
    /// </summary>
    [XmlRoot("Behaviour")]
    [YAXSerializeAs("Behaviour")]
    public class CameraGroupSettings : ICloneable
    {
        ///<summary>
        ///The time a camera will track any detected object in a given area
        ///</summary>
        public int TrackLife { get; set; }
        ///<summary>
        ///The time a camera will view any detected object in a given area
        ///</summary>
        public int ViewTime { get; set; }
        ///<summary>
        ///The primary mode of acquisition of objects, ie If there are 3 objects in the area, which one should the camera acquire
        ///</summary>
        public AcquisitionType PrimaryAcquisitionMode { get; set; }
        ///<summary>
        ///The group reference point, if not set camera moves relative to its own reference point
        ///</summary>
        public bool UseGroupRefPoint { get; set; }
        public Vector3 GroupRefPoint { get; set; }
        /// <summary>
        /// The number of scans objects must be seen over to be tracked by the camera
        /// </summary>
        public int Seen { get; set; }
        /// <summary>
        /// Specifies the way in which cameras will assume an idle position
        /// idle = camera will remain still
        /// move = camera will move to a position determined by the overall positional coverage of its group
        /// search = camera will first move to a position determined by the overall positional coverage of its group and then search for trackings within those groups   
        /// </summary>
        public IdleAcquisitionType IdleAcquisitionMode { get; set; }
        /// <summary>
        /// Specifies if cameras assuming an idle position should move along a pre defined camera overwatch arc
        /// </summary>
        public bool UseIdleCameraOverwatch { get; set; }
        /// <summary>
        /// Specifies the amount of zoom applied to cameras when it moves along a pre defined camera overwatch arc 
        /// </summary>
        public double CameraOverwatchZoomFactor { get; set; }



        public bool UseSizeAdjustedZoom { get; set; }

        /// <summary>
        /// These defaults apply to any field absent from stored settings, since both serializers
        /// run this constructor before filling properties.
        /// </summary>
        public CameraGroupSettings()
        {
            this.TrackLife = 2;
            this.ViewTime = 3;
            this.PrimaryAcquisitionMode = AcquisitionType.Oldest;
            this.UseGroupRefPoint = false;
            this.Seen = 1;
            // GroupRefPoint starts as a zero vector, so it is never null even while
            // UseGroupRefPoint is false.
            this.GroupRefPoint = new Vector3();
            this.IdleAcquisitionMode = IdleAcquisitionType.Idle;
            this.UseIdleCameraOverwatch = false;
            // Overwatch zoom defaults to half, and it only applies when UseIdleCameraOverwatch is
            // set.
            this.CameraOverwatchZoomFactor = 0.5;
            this.UseSizeAdjustedZoom = false;
        }


        /// <summary>
        /// This is a shallow copy, so value fields are independent but GroupRefPoint is shared with
        /// the source if Vector3 is a reference type.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }


}
