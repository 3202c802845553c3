/*
 * Holds panel tracker settings that YAXLib reads and writes. Each setting has a constructor
 * default that matches the attribute default used when its element is missing from the XML. Angles
 * are stored in radians, and the degree views are not serialized and convert on every get or set.
 */
using System;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Models
{
    public class PanelTrackerParams : TrackerParams, IPanelTrackerParams
    {
        /// <summary>
        /// The angle limits of ±0.873 radians are about ±50 degrees. Range runs from 5 to 250,
        /// speed from -40 to 40, and the sample rate defaults to 4.
        /// </summary>
        public PanelTrackerParams()
        {
            this.SensorOrientation = 0.0f;
            this.MinRange = 5.0;
            this.MaxRange = 250.0;
            this.MinSpeed = -40.0;
            this.MaxSpeed = 40.0;
            this.MinAngle = -0.873;
            this.MaxAngle = 0.873;
            this.TrackingDirection = PanelTrackingDirection.Both;
            this.ObjectHold = 0;
            this.SampleRate = 4;
        }

        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore, DefaultValue = 0.0)]
        public double SensorOrientation { get; set; }
        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore, DefaultValue = 5.0)]
        public double MinRange { get; set; }
        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore, DefaultValue = 250.0)]
        public double MaxRange { get; set; }
        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore, DefaultValue = -40.0)]
        public double MinSpeed { get; set; }
        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore, DefaultValue = 40.0)]
        public double MaxSpeed { get; set; }
        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore, DefaultValue = -0.873)]
        public double MinAngle { get; set; }
        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore, DefaultValue = 0.873)]
        public double MaxAngle { get; set; }
        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore, DefaultValue = PanelTrackingDirection.Both)]
        public PanelTrackingDirection TrackingDirection { get; set; }

        [YAXLib.YAXDontSerialize]
        public double MinAngleDegrees
        {
            // For example, MinAngle -0.873 reads as about -50.02 degrees, and setting
            // MaxAngleDegrees to 45 stores about 0.785 radians.
            get { return this.MinAngle * 180 / Math.PI; }
            set { this.MinAngle = value * Math.PI / 180; }
        }

        [YAXLib.YAXDontSerialize]
        public double MaxAngleDegrees
        {
            get { return this.MaxAngle * 180 / Math.PI; }
            set { this.MaxAngle = value * Math.PI / 180; }
        }

        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public Int32 ObjectHold { get; set; }

        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore, DefaultValue = 4)]
        public Int32 SampleRate { get; set; }

        /// <summary>
        /// Each element is written as its own Area element. Areas has no constructor default, so it
        /// stays null unless the XML supplies it.
        /// </summary>
        [YAXLib.YAXCollection(YAXLib.YAXCollectionSerializationTypes.Recursive, EachElementName = "Area")]
        [YAXLib.YAXErrorIfMissed(YAXLib.YAXExceptionTypes.Ignore)]
        public Int32[] Areas { get; set; }
    }
}
