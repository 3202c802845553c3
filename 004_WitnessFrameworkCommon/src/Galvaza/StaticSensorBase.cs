/*
 * Describes a fixed sensor, a broken-beam type by default, whose input id, position, type and
 * enabled flag serialize. Its runtime state is skipped by YAXLib: current sensor state, alarm
 * flag, state-change times, countdown, break counts and severity. The constructor sets an empty
 * name, a zero position and a generic description. Sensors compare equal by ObjectId alone.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Witness.Framework.Core;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Core.Protobuf;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    [Serializable]
    public class StaticSensorBase : AuditableObject, IStaticSensor, IEquatable<IStaticSensor>
    {
        public StaticSensorBase()
        {
            Name = "";
            Position = new Vector3();
            SensorType = StaticSensorType.BrokenBeam;
            Description = "Static sensor";
            Enabled = true;
        }

        [XmlElement]
        public Vector3 Position { get; set; }

        [XmlIgnore]
        [YAXDontSerialize]
        public ICoordinates GeoCoordinates { get; private set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)] [XmlElement]
        public int? ZOrder { get; set; }

        /// <summary>
        /// Only Position is shifted; LabelPosition stays where it was.
        /// </summary>
        public void Move(Vector3 offset)
        {
            Position = Position.Plus(offset);
        }

        [YAXAttributeForClass]
        [XmlAttribute]
        public int ObjectId { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public string Name { get; set; }

        public object Clone()
		{
		    // MemberwiseClone makes a shallow copy, so the BreakCount dictionary is shared, and
		    // changes made through one sensor show in the other.
		    return MemberwiseClone() as StaticSensorBase;
		}

        [YAXAttributeForClass]
        [XmlAttribute]
        public int InputId { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public StaticSensorType SensorType { get; set; }

        [XmlElement]
        public string Description { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public bool Enabled { get; set; }

        [YAXDontSerialize]
        public bool SensorState { get; set; }

        [YAXDontSerialize]
        public bool AlarmActive { get; set; }

        [YAXDontSerialize]
        public DateTime LastStateChange { get; set; }

        [YAXDontSerialize]
        public int ActiveCountDown { get; set; }

        [YAXDontSerialize]
        public DateTime StatusLastSet { get; set; }

        [YAXDontSerialize]
        public Dictionary<int, Witness.Framework.Interfaces.IBreakCountData> BreakCount { get; set; } 

        [YAXDontSerialize]
        public Witness.Framework.Interfaces.Enums.ThreatTypes Severity { get; set; }

        [YAXDontSerialize]
        public int Color { get; set; }

        [YAXDontSerialize]
        public Vector3 LabelPosition { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        [YAXAttributeForClass]
        public bool IsHidden { get; set; }

        public bool Equals(IStaticSensor other)
        {
            // Only ObjectId is compared, so two sensors with the same id but different names or
            // positions count as equal.
            return other.ObjectId == ObjectId;
        }

        public override string ToString()
        {
            // Returns the name alone, which is an empty string until a name is assigned.
            return Name;
        }

        
    }
}
