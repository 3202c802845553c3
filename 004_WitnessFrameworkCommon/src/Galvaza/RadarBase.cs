/*
 * Describes one radar as a configuration object that YAXLib and XmlSerializer can read and write.
 * It holds the radar's position, range, angular offset, connection settings, health thresholds and
 * display options. The parameterless constructor supplies defaults, and each other constructor
 * runs it first. They then copy values from an id and name, from another IRadar, or from a
 * protobuf message. Runtime state such as status, firmware and alarms is marked not to serialize.
 * Position is in metres relative to an origin: GetGeoCoordinates turns it into geographic
 * coordinates, and Move shifts it together with the label.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Core;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.ConnectionProviders;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Core.Protobuf.Interfaces.Radar;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using System.ComponentModel;
using System.Xml.Serialization;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    [XmlRoot("Radar")]
    [YAXSerializeAs("Radar")]
    public class RadarBase : ObjectBase, IRadar
    {
        [YAXAttributeForClass]
        [XmlAttribute]
        public int ObjectId { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public string Name { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public double Range { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int Type { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public double RangeLineStep { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public int RelayId { get; set; }

        public IRadarHealthThresholds HealthThresholds { get; set; }
        [YAXDontSerialize]
        [XmlIgnore]
        public List<IAlarmInstance> Alarms { get; set; }

        /// <summary>
        /// If the Enabled element is missing from YAXLib input, no error is raised and the value
        /// defaults to true, the same as the constructor sets.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool Enabled { get; set; }
        
        [XmlAttribute]
        [YAXAttributeForClass]
        public string AssetCode { get; set; }
        /// <summary>
        /// The radar starts at the origin until Position is assigned.
        /// </summary>
        private Vector3 _position = new Vector3 { X = 0.0, Y = 0.0, Z = 0.0 };
        private double _offset;

        public double Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;
            }
        }

        /// <summary>
        /// _offset holds radians and this property converts both ways; setting 90 stores π/2 ≈
        /// 1.5708, and reading it back gives 90. YAXLib skips it, so only Offset is written out.
        /// </summary>
        [YAXDontSerialize]
        public double OffsetDegrees
        {
            get { return _offset * 180.0 / Math.PI; }
            set
            {
                _offset = value * Math.PI / 180.0;
            }

        }

        private IFirmware _firmware;
        [YAXDontSerialize]
        [XmlIgnore]
        public IFirmware Firmware
        {
            get { return _firmware; }
            set
            {
                // A null assignment is ignored, so once firmware is set it cannot be cleared
                // through this property.
                if (value != null)
                    _firmware = value;
            }
        }

        private RadarStatus _status;
        
        [XmlIgnore]
        [YAXDontSerialize]
        public RadarStatus Status
        {
            get { return _status; }
            set
            {
                // The field is written only when the new status differs from the current one.
                if (value != Status)
                {
                    _status = value;
                }
            }
        }

        [XmlIgnore]
        [YAXDontSerialize]
        public bool IsConnected
        {
            get { return false; }
        }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 250)]
        public int VideoUpdateInterval { get; set; }

        //3d position in space in metres
        public Vector3 Position
        {
            get { return _position; }
            set
            {
                _position = value;
            }
        }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public int? ZOrder { get; set; }

        /// <summary>
        /// Position and label are shifted by the same offset, so the label keeps its place relative
        /// to the radar.
        /// </summary>
        public void Move(Vector3 offset)
        {
            Position = Position.Plus(offset);
            LabelPosition = LabelPosition.Plus(offset);
        }

        public ICoordinates GeoCoordinates { get; set; }

        [XmlElement]
        public IConnectionProvider ConnectionProvider { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public IArea PacketFilterArea { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = "0.0.0.0")]
        public string InterfaceIPAddress { get; set; }

        public bool Connect()
        {
            return false;
        }

        public void Disconnect()
        {
        }

        /// <summary>
        /// The clone has its own alarm list and health thresholds; firmware, connection provider,
        /// coordinates and packet filter area stay shared with the original.
        /// </summary>
        public object Clone()
        {
            var radar = (RadarBase)MemberwiseClone();
            if (Alarms != null)
            {
                // The clone gets a new list holding the same alarm instances, so adding or
                // removing alarms on one radar leaves the other's list unchanged.
                radar.Alarms = new List<IAlarmInstance>(Alarms);
            }
            if (HealthThresholds != null)
            {
                radar.HealthThresholds = (IRadarHealthThresholds)HealthThresholds.Clone();
            }
            return radar;
        }

        public RadarBase()
        {
            HealthThresholds = new RadarHealthThresholds();
            Enabled = true;
            Range = 500.0;
            VideoUpdateInterval = 250;

            LabelPosition = new Vector3();
            if (ConnectionProvider == null) ConnectionProvider = new EthernetConnectionProvider("", 700);
            InterfaceIPAddress = "0.0.0.0";
        }

        public RadarBase(int objId, string name)
            : this()
        {
            // Id and name are applied after all the defaults from the parameterless constructor.
            ObjectId = objId;
            Name = name;
        }

        public RadarBase(IRadar radar)
            : this(radar.ObjectId, radar.Name)
        {
            Range = radar.Range;
            Type = radar.Type;
            if (radar.Firmware != null)
                _firmware = new FirmwareBase(radar.Firmware);
            if (radar.ConnectionProvider != null)
            {
                Type t = radar.ConnectionProvider.GetType();
                // Only an exact EthernetConnectionProvider is copied, as a new object with the
                // same Ip and Port; any other provider type, subclasses included, leaves the
                // default provider in place.
                if (t == typeof (EthernetConnectionProvider))
                {
                    ConnectionProvider = new EthernetConnectionProvider(
                        ((EthernetConnectionProvider) radar.ConnectionProvider).Ip,
                        ((EthernetConnectionProvider) radar.ConnectionProvider).Port);
                }
            }
            // Status is written straight to the field, bypassing the change check in the setter.
            _status = radar.Status;

            if (radar.HealthThresholds != null)
            {
                // Cloned thresholds replace the defaults; when the source has none, the defaults
                // stay.
                HealthThresholds = (IRadarHealthThresholds) radar.HealthThresholds.Clone();
            }
        }

        public RadarBase(IProtobufRadar radar)
            : this(radar.ObjectId, radar.Name)
        {
            UniqueId = radar.UniqueId;
            Enabled = radar.Enabled;
            AssetCode = radar.AssetCode;
            Offset = radar.Offset;
            // Offset and OffsetDegrees both write _offset, so the degrees value, converted to
            // radians, is the one kept.
            OffsetDegrees = radar.OffsetDegrees;
            Range = radar.Range;
            Type = radar.Type;

            if (radar.Firmware != null)
                _firmware = new FirmwareBase(radar.Firmware);
            // The protobuf path always builds an Ethernet provider from the message's IPAddress
            // and Port.
            ConnectionProvider = new EthernetConnectionProvider(radar.IPAddress, radar.Port);
            _status = radar.Status;

            if (radar.HealthThresholds != null)
            {
                HealthThresholds = new RadarHealthThresholds(radar.HealthThresholds);
            }

            RangeLineStep = radar.RangeLineStep;
            RelayId = radar.RelayId;
            VideoUpdateInterval = radar.VideoUpdateInterval;

            if (radar.PacketFilterArea != null)
                PacketFilterArea = new Area(radar.PacketFilterArea);
        }

        public static RadarTypes GetRadarType(object radarBase)
        {
            // The is test matches RadarBase and any subclass; any other object, or null, gives
            // None.
            if (radarBase is RadarBase)
                return RadarTypes.RadarBase;

            return RadarTypes.None;
        }

        public Coordinates GetGeoCoordinates(Coordinates origin)
        {
            double x, y, bearingDegrees, horz_range;
            var pos = Position;
            x = pos.X;
            y = pos.Y;
            // π/2 − atan2(y, x) turns an angle measured anticlockwise from +X into one measured
            // clockwise from +Y. For example, x=0, y=100 gives 0 with range 100; x=100, y=0 gives
            // π/2; x=-100, y=0 gives −π/2.
            bearingDegrees = Math.PI / 2 - Math.Atan2(y, x);
            horz_range= Math.Sqrt(x * x + y * y);

            return origin.BearingAndDistanceToCoordinates(bearingDegrees, horz_range);
        }
        
        public override string ToString()
        {
            // For id 7 and name North this gives "7: North".
            return ObjectId + ": " + Name;
        }

        // UI stuff
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int Color { get; set; }

        /// <summary>
        /// A missing LabelPosition element leaves the property null on YAXLib load, even though the
        /// constructor sets a zero vector.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public Vector3 LabelPosition { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool IsHidden { get; set; }
    }
}
