using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    [YAXSerializeAs("Camera")]
    [XmlRoot("Camera")]
    public class CameraBase : AuditableObject, ICamera
    {
        /// <summary>
        /// Defaults set here apply to any camera built in code and to any element the XML leaves
        /// out. A loaded file overrides them property by property.
        /// </summary>
        public CameraBase()
        {
            // The three coefficients are written and read as one space-separated attribute, for
            // example "4639 115.9 -0.3".
            ZoomCoefficients = new[] {4639.0, 115.9, -0.3};
            ZoomFactor = 1.0;
            HomeZoom = 1.0;
            FieldOfViews = new List<IArea>();
            Position = new Vector3();
            LabelPosition = new Vector3();
            HomePosition = new Vector3();
            Offset = new SphericalCoordinate();
            TiltProfile = new List<double[]>();

            // DwellTime is stored as a double although the constant here is a whole number.
            DwellTime = 10;
            DelayMsecs = 600;

            DefaultRadius = 800; //m
            InvertPan = false;
            InvertTilt = false;
            VideoId = 1;
            MaxZoomRange = 250;
            AngularVelocityFactor = 1.0;

            PanFactor = 1.0;
            TiltFactor = 1.0;
            ZoomDelta = 0.5;
            MoveDelta = 1.0;
            MoveDeltaStart = 8.0;
            ZoomDeltaStart = 0.5;

            JoystickMoveTick = 100;
            KeyMoveTick = 150;
            WheelZoomDuration = 1000;
            WheelZoomPercent = 0.5;
            Presets = new List<ICameraPreset>();
            Tours = new List<ICameraTour>();
            UseOSD = false;
            UseDebugOSD = false;
        }

        /// <summary>
        /// GetterSetter to read in the Camera Id
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        public int ObjectId { get; set; }

        /// <summary>
        /// GetterSetter to read in the Camera Name
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Gets whether the camera is connect to the underlying hardware or not
        /// </summary>
        [YAXDontSerialize]
        [XmlIgnore]
        public virtual bool IsConnected
        {
            // The base camera never reports itself as connected. Only a subclass that overrides
            // Connect can hold a live device.
            get { return false; }
        }

        public Vector3 Position { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public int? ZOrder { get; set; }

        /// <summary>
        /// Shifts every stored location by the same offset so the camera and its overlays stay
        /// aligned when the site moves. A null FieldOfViews or Presets list is skipped. Tours are
        /// not shifted, and a preset that is a struct copy would not keep its new position.
        /// </summary>
        public void Move(Vector3 offset)
        {
            // Position, LabelPosition and HomePosition are replaced with new values from Plus
            // rather than changed in place. A null vector here throws.
            Position = Position.Plus(offset);
            LabelPosition = LabelPosition.Plus(offset);
            HomePosition = HomePosition.Plus(offset);

            if (FieldOfViews != null)
            {
                foreach (IArea a in FieldOfViews)
                {
                    // Each area moves itself, so this method does not rebuild the list.
                    a.Move(offset);
                }
            }

            if (Presets != null)
            {
                foreach (ICameraPreset p in Presets)
                {
                    p.Position = p.Position.Plus(offset);
                }
            }
        }

        /// <summary>
        /// Gets the distance and bearing from the device that this camera is facing
        /// </summary>
        [XmlIgnore]
        [YAXDontSerialize]
        public virtual ICoordinates GeoCoordinates
        {
            get
            {
                // Determine bearing and distance to the edge of the camera coverage...
                double xPosition = Position.X;
                double yPosition = Position.Y;
                // Converts the math angle measured from the +X axis into a compass bearing
                // measured from +Y (north). For example, a position of (0, 100) gives atan2 = π/2
                // and a bearing of 0. A position of (100, 0) gives a bearing of π/2.
                double bearing = Math.PI / 2 - Math.Atan2(yPosition, xPosition);
                // The distance is the horizontal length only, and Z is ignored. For example, a
                // position of (300, 400) gives 500.
                double dist = Math.Sqrt(xPosition*xPosition + yPosition*yPosition);
                // The geographic result is measured from the origin point (0, 0), not from any
                // real installation point.
                return new Coordinates(0, 0).BearingAndDistanceToCoordinates(bearing, dist);
            }
        }

        /// <summary>
        /// Method to Connect to the underlying camera device
        /// </summary>
        /// <returns></returns>
        public virtual bool Connect()
        {
            return false;
        }

        /// <summary>
        /// Will disconnect and clean up the underlying camera device
        /// </summary>
        public virtual void Disconnect()
        {
        }

        /// <summary>
        /// Getter setter to read in the IO provider used to communicate with the underlying device
        /// </summary>
        [YAXDontSerialize]
        [XmlIgnore]
        public IIOProvider Provider { get; set; }

        /// <summary>
        /// Getter setter to read in the Comms Id used
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        public int CommsId { get; set; }

        /// <summary>
        /// Gets or sets the User Id property. 
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int UserId { get; set; }

        /// <summary>
        /// Gets or sets the external system id
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = "")]
        public string ExternalSystemId { get; set; }

        /// <summary>
        /// Getter Setter to determine the duration of the Cameras Dwell time
        /// </summary>
        [XmlAttribute]
        [YAXAttributeForClass]
        public double DwellTime { get; set; }

        /// <summary>
        /// Should the camera display the osd text provided.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        [XmlAttribute]
        [YAXAttributeForClass]
        public bool UseOSD { get; set; }

        /// <summary>
        /// Should the camera display debug text
        /// </summary>
        [XmlAttribute]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        [YAXAttributeForClass]
        public bool UseDebugOSD { get; set; }

        public double DefaultRadius { get; set; }

        /// <summary>
        /// Getter setter to store camera's FOV
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Error, DefaultValue = null)]
        [XmlElement("FieldOfView")]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "FieldOfView")]
        public List<IArea> FieldOfViews { get; set; }
        /// <summary>
        /// HomePosition and HomeZoom describe where the camera returns to when it goes home. Move
        /// keeps HomePosition in step with the site.
        /// </summary>
        public Vector3 HomePosition { get; set; }

        public double HomeZoom { get; set; }

        public string GroupName { get; set; }

        [XmlIgnore]
        public virtual Vector3 CurrentTarget { get; set; }

        /// <summary>
        /// Gets or sets the provider name.
        /// </summary>
        /// <value>The provider name.</value>
        [XmlAttribute]
        [YAXAttributeForClass]
        public string ProviderName { get; set; }

        /// <summary>
        /// Each tilt level is stored as its own TiltLevel element that holds a double array.
        /// </summary>
        [YAXSerializeAs("TiltLevels")]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "TiltLevel")]
        [XmlArrayItem("TiltLevel")]
        public List<double[]> TiltProfile { get; set; }

        /// <summary>
        /// Gets or sets the zoom coefficients.
        /// </summary>
        [XmlAttribute]
        [YAXCollection(YAXCollectionSerializationTypes.Serially, SeparateBy = " ")]
        public double[] ZoomCoefficients { get; set; }

        public int ModelId { get; set; }

        public int RelayId { get; set; }

        public double AngularVelocityFactor { get; set; }

        public double PanFactor { get; set; }

        public double TiltFactor { get; set; }

        /// <summary>
        /// When a file omits MaxTilt or MinTilt, the loaded limits become 90 and -90. A camera
        /// built in code keeps 0 for both, because the constructor does not set them.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 90)]
        public int MaxTilt { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = -90)]
        public int MinTilt { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0.5)]
        public double ZoomDeltaStart { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 8)]
        public double MoveDeltaStart { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0.5)]
        public double ZoomDelta { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 1)]
        public double MoveDelta { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0.5)]
        public double WheelZoomPercent { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 1000)]
        public int WheelZoomDuration { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 100)]
        public int JoystickMoveTick { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 150)]
        public int KeyMoveTick { get; set; }

        /// <summary>
        /// Getter Setter to store the value of the move source 
        /// </summary>
        [YAXDontSerialize]
        [XmlIgnore]
        public CameraMoveSourceType MoveType { get; protected set; }

        /// <summary>
        /// Getter Setter to store the value of the zoom factor to be used
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        public double ZoomFactor { get; set; }

        /// <summary>
        /// should the camera move in such a way as to ensure that it is operating its coverage area 
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        public bool CheckFovOnManualMove { get; set; }

        /// <summary>
        /// Getter Setter to read in the state of the pan inversion
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        public bool InvertPan { get; set; }

        /// <summary>
        /// Getter setter to read in the state of the tilt inversion
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        public bool InvertTilt { get; set; }

        /// <summary>
        /// Should the pan be inverted when manualling controlling the pan position during relative move
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        [YAXAttributeForClass]
        [XmlAttribute]
        public bool InvertRelativePan { get; set; }

        /// <summary>
        /// Should the tilt be inverted when manualling controlling the pan position during relative move
        /// </summary>
        [XmlAttribute]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        [YAXAttributeForClass]
        public bool InvertRelativeTilt { get; set; }

        /// <summary>
        /// Mode, TrackId and UniqueTrackId are runtime-only state and are never written to the
        /// configuration file.
        /// </summary>
        [YAXDontSerialize]
        [XmlIgnore]
        public virtual CameraModes Mode { get; set; }

        /// <summary>
        /// Gets or sets the Camera Offset.  Measured as the distance and bearing of the camera
        /// from the installation position
        /// </summary>
        public SphericalCoordinate Offset { get; set; }

        public int DelayMsecs { get; set; }

        [XmlElement("Preset")]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Preset")]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public List<ICameraPreset> Presets { get; set; }

        [XmlElement("Tour")]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Tour")]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public List<ICameraTour> Tours { get; set; }

        /// <summary>
        /// Gets or sets the synchronise zoom.
        /// </summary>
        /// <value>
        /// The synchronise zoom.
        /// </value>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        [XmlAttribute]
        [YAXAttributeForClass]
        public bool SynchroniseZoom { get; set; }

        /// <summary>
        /// Getter setter to read in the Video Id for the Camera Video
        /// </summary>
        public int VideoId { get; set; }

        public int MaxZoomRange { get; set; }

        [XmlIgnore]
        [YAXDontSerialize]
        public int TrackId { get; set; }

        [YAXDontSerialize]
        [XmlIgnore]
        public Guid UniqueTrackId { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// The clone is shallow. Position, Offset, Provider and the other reference members stay
        /// shared with the source camera. FieldOfViews, Presets and Tours are replaced with empty
        /// lists, so none of the originals carry over.
        /// </summary>
        public object Clone()
        {
            CameraBase result = (CameraBase) MemberwiseClone();
            result.FieldOfViews = new List<IArea>();
            result.Presets = new List<ICameraPreset>();
            result.Tours = new List<ICameraTour>();
            return result;
        }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int Color { get; set; }

        public Vector3 LabelPosition { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool IsHidden { get; set; }
    }
}
