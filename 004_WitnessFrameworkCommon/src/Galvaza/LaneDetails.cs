/*
 * Describes one lane for serialization and keeps a closed copy of its area polygon for point
 * tests. Setting LaneArea rebuilds a private array that repeats the first point at the end, and
 * ContainsPoint hands that array to Utility.ContainsPoint, both under one lock. Id, LaneId, Index,
 * Name and ReverseDirection are written as XML attributes, while CarriageWayId, LaneLine and
 * LaneArea are left out of both serializers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    public class LaneDetails : ObjectBase, ILaneDetails
    {
        #region ICloneable implementation

        /// <summary>
        /// Shallow copy: the clone shares LaneLine, LaneArea and the closed point array with the
        /// original.
        /// </summary>
        public object Clone()
        {
            var clone = (LaneDetails) MemberwiseClone();
            return clone;
        }
 
        #endregion

        #region Properties

        [YAXAttributeForClass]
        [XmlAttribute]
        public int Id { get; set; }

        [YAXDontSerialize]
        [XmlIgnore]
        public int CarriageWayId { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public int LaneId { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public int Index { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public string Name { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public bool ReverseDirection { get; set; }

        /// <summary>
        /// Without XmlAttribute, XmlSerializer writes this as a child element, while YAXLib still
        /// writes it as an attribute.
        /// </summary>
        [YAXAttributeForClass]
        public int Color { get; set; }

        [XmlIgnore]
        [YAXDontSerialize]
        public List<Vector3> LaneLine { get; set; }

        /// <summary>
        /// Static, so every LaneDetails instance takes this same lock when rebuilding or reading
        /// its points.
        /// </summary>
        private static readonly object LaneAreaPointsLock = new object();

        [XmlIgnore]
        [YAXDontSerialize]
        public List<Vector3> LaneArea
        {
            get
            {
                return _laneArea;
            }
            set
            {
                _laneArea = value;
                lock (LaneAreaPointsLock)
                {
                    // A null area leaves an empty array. Example: A, B, C becomes A, B, C, A,
                    // while A, B, A is kept as is.
                    _laneAreaPoints = new Vector3[0];
                    if (_laneArea == null) return;
                    _laneAreaPoints = new Vector3[_laneArea.Count];
                    _laneArea.CopyTo(_laneAreaPoints);
                    if (_laneAreaPoints.Length == 0) return;
                    var first = _laneAreaPoints.First();
                    if (first != _laneAreaPoints.Last())
                    {
                        _laneAreaPoints = _laneAreaPoints.Concat(new[] {first}).ToArray();
                    }
                }
            }
        }

        private List<Vector3> _laneArea;
        private Vector3[] _laneAreaPoints;

        #endregion

        public bool ContainsPoint(Vector3 vector3)
        {
            lock (LaneAreaPointsLock)
            {
                return Utility.ContainsPoint(_laneAreaPoints, vector3);
            }
        }

        public LaneDetails()
        {
            Id = 0;
            LaneId = 0;
            // An empty name makes ToString fall back to "Unnamed Lane".
            Name = "";
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? "Unnamed Lane" : Name;
        }
    }
}
