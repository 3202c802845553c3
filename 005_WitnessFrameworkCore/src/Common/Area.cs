/*
 * Represents a named 2D polygon, stored through XmlSerializer and YAXLib attributes, that answers
 * two questions: whether a point lies inside it, and how far its boundary is from a centre at each
 * whole-degree bearing. The constructors, Move and Clone all assign Points, and the setter builds
 * the closed vertex copy that ContainsPoint tests. RangesAroundPoint instead rebuilds the edge
 * list from Points on each call, then casts one ray per degree against those edges and keeps the
 * nearest hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Core.Protobuf.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using YAXLib;

namespace Witness.Framework.Core.Common
{
    public class Area : AuditableObject, IArea
    {
        #region Properties

        [YAXAttributeForClass]
        [XmlAttribute]
        public int Id { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public String Name { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int Color { get; set; }

        /// <summary>
        /// When YAX input has no RelayId attribute, YAXLib raises a warning and the property
        /// becomes 0 rather than the load failing.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = 0)]
        [YAXAttributeForClass]
        public int RelayId { get; set; }

        /// <summary>
        /// Vertices are listed in drawing order and written as Vertex elements by both serializers.
        /// Only assigning this property refreshes the containment copy; editing the list does not.
        /// </summary>
        [YAXCollection(YAXCollectionSerializationTypes.Recursive,
            EachElementName = "Vertex")]
        [XmlElement("Vertex")]
        public List<Vector3> Points
        {
            get
            {
                return _points;
            }
            set
            {
                _points = value;
                // The lock object is static, so one lock serves every Area instance. ContainsPoint
                // takes the same lock, so it never reads a half-built copy.
                lock (ContainsPointsLock)
                {
                    _containsPoints = new Vector3[0];
                    if (_points == null) return;

                    _containsPoints = new Vector3[_points.Count];
                    // The copy is taken when Points is assigned. A later Add or Remove on the list
                    // returned by the getter does not change what ContainsPoint tests against.
                    _points.CopyTo(_containsPoints);
                    if (_containsPoints.Length == 0) return;

                    var first = _containsPoints.First();
                    // This closes the ring. For a square (0,0),(1,0),(1,1),(0,1), the first vertex
                    // is appended, giving five points that end at (0,0).
                    if (!first.Equals(_containsPoints.Last()))
                    {
                        _containsPoints = _containsPoints.Concat(new[] { first }).ToArray();
                    }
                }
            }
        }
        public virtual bool ContainsPoint(Vector3 vector3)
        {
            lock (ContainsPointsLock)
            {
                return Utility.Utility.ContainsPoint(_containsPoints, vector3);
            }
        }

        public AreaTypes AreaType { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public bool Active { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public bool HideTracks { get; set; }

        public Vector3 PresetPosition { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public double CameraHeightOffset { get; set; }

        public Vector3 LabelPosition { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = false)]
        public bool IsHidden { get; set; }

        /// <summary>
        /// Returns a clone of this area
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone is shallow, so the clone gets a new list holding the same elements.
            // Assigning that list through the setter also gives the clone its own closed copy.
            var clone = (Area)MemberwiseClone();
            clone.Points = new List<Vector3>(Points);
            return clone;
        }
        #endregion Properties
        private static readonly Object ContainsPointsLock = new Object();

        private List<Vector3> _points;
        private Vector3[] _containsPoints;
        private List<Line> _lines;

        #region Constructors

        public Area()
        {
            Id = 0;
            Name = "";
            Active = true;
            PresetPosition = new Vector3();
            Points = new List<Vector3>();
            _lines = new List<Line>();
            Position = new Vector3();
            LabelPosition = new Vector3();
        }

        public Area(List<Vector3> points)
            : this()
        {
            Points = points ?? new List<Vector3>();
            UpdateLines();
        }

        /// <summary>
        /// Copies only X and Y of the position and of each vertex. It does not chain the
        /// parameterless constructor, so PresetPosition and LabelPosition are not assigned here.
        /// </summary>
        public Area(IProtobufArea area)
        {
            _lines = new List<Line>();
            Id = area.Id;
            Name = area.Name;
            Active = area.Active;
            Position = new Vector3
            {
                X = area.Position.X,
                Y = area.Position.Y
            };
            Points = area.Points.Select(p => new Vector3
            {
                X = p.X,
                Y = p.Y
            }).ToList();
        }
        #endregion

        /// <summary>
        /// Returns an array of the closest range to a given point at each azimuth
        /// </summary>
        /// <param name="centre">Centre of the polar coordinates</param>
        /// <param name="range">The maximum range from the centre</param>
        /// <param name="offset">The degree offset for the angles</param>
        /// <returns>Array of ranges in each azimuth relating to this area</returns>
        public List<IAzimuthRange> RangesAroundPoint(Vector3 centre, double range, double offset)
        {
            // Rebuilds the edges from the current Points, so moves and reassignments made since
            // the last call are included.
            UpdateLines();

            var results = new List<IAzimuthRange>();
            for (int i = 0; i < 360; i++)
            {
                // Bearings run clockwise from +Y. With offset 0, i = 0 gives angle 90 and end
                // point (centre.X, centre.Y + range), and i = 90 gives (centre.X + range,
                // centre.Y). A positive offset turns every ray further clockwise.
                var x = centre.X + range * Math.Cos((90 - i - offset) * (Math.PI / 180));
                var y = centre.Y + range * Math.Sin((90 - i - offset) * (Math.PI / 180));
                var line = new Line(centre, new Vector3 { X = x, Y = y });
                // Takes the nearest edge that the ray crosses, so a concave polygon reports its
                // closest boundary at each bearing.
                var intersect = Intersect(line);
                var itemRange = intersect.HasValue
                    ? Math.Max(0, centre.DistanceTo(intersect.Value))
                    : range;
                
                results.Add(new AzimuthRange(i, itemRange));
            }
            return results;
        }

        /// <summary>
        /// Returns the crossing nearest the ray's start. With no crossing or no edges,
        /// FirstOrDefault over nullables yields null.
        /// </summary>
        private Vector3? Intersect(Line line)
        {
            return _lines.Select(areaLine => IntersectPoint(line, areaLine))
                .Where(result => result.HasValue)
                .OrderBy(result => line.Start.DistanceTo(result.Value))
                .FirstOrDefault();
        }

        /// <summary>
        /// Intersects two segments in the XY plane using the parametric form; the result has only X
        /// and Y set. Example: line1 (0,0)-(0,10) and line2 (-1,5)-(1,5) give colin = -20 and ua =
        /// ub = -10, so both parameters are 0.5 and the result is (0,5).
        /// </summary>
        private static Vector3? IntersectPoint(Line line1, Line line2)
        {
            var colin = (line1.End.X - line1.Start.X) * (line2.End.Y - line2.Start.Y) -
                        (line1.End.Y - line1.Start.Y) * (line2.End.X - line2.Start.X);

            // colin is the cross product of the two direction vectors. Since double.Epsilon is the
            // smallest positive double, only an exact zero is rejected.
            if (Math.Abs(colin - 0) < double.Epsilon) return null; // lines are colinear

            var ua = (line1.Start.Y - line2.Start.Y) * (line2.End.X - line2.Start.X) -
                     (line1.Start.X - line2.Start.X) * (line2.End.Y - line2.Start.Y);

            var ub = (line1.Start.Y - line2.Start.Y) * (line1.End.X - line1.Start.X) -
                     (line1.Start.X - line2.Start.X) * (line1.End.Y - line1.Start.Y);
            
            // Both parameters accept exactly 0 and 1. A ray through a vertex therefore hits both
            // edges that meet there, at the same point.
            var result = ua / colin; //u_a = ((y4-y3)(x1-x3) - (x4-x3)(y1-y3)) / ((y4-y3)(x2-x1) - (x4-x3)(y2-y1));
            var result2 = ub / colin; //u_b = ((y2-y1)(x1-x3) - (x2-x1)(y1-y3)) / ((y4-y3)(x2-x1) - (x4-x3)(y2-y1));
            //u_a and u_b being inside the range 0..1 shows the two lines do cross
            if (result < 0 || result > 1 || result2 < 0 || result2 > 1) return null;

            // there is an intercept
            var intersectionPoint = new Vector3
            {
                //x = x1 + u_a(x2-x1),
                X = line1.Start.X + (result * (line1.End.X - line1.Start.X)),
                //y = y1 + u_a(y2-y1)
                Y = line1.Start.Y + (result * (line1.End.Y - line1.Start.Y))
            };

            return intersectionPoint;
        }

        private void UpdateLines()
        {
            // Joins consecutive vertices and then the last back to the first, so four vertices
            // give four edges. A list that already repeats its first point gets a zero-length
            // closing edge, which IntersectPoint rejects.
            var points = Points.ToArray();
            _lines.Clear();
            if (points.Length == 0) return;
            for (var i = 0; i < points.Length - 1; i++)
            {
                _lines.Add(new Line(points[i], points[i + 1]));
            }
            _lines.Add(new Line(points.Last(), points.First()));
        }

        #region Methods
        public Vector3 Position { get; set; }
        public ICoordinates GeoCoordinates { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = null)]
        public int? ZOrder { get; set; }

        /// <summary>
        /// Moves all points and the position by the vector supplied
        /// </summary>
        /// <param name="offset">amount to move by</param>
        public void Move(Vector3 offset)
        {
            // Shifts every positional property and rebuilds the vertex list through the setter.
            // The edges pick up the move on the next RangesAroundPoint call.
            Position = Position.Plus(offset);
            PresetPosition = PresetPosition.Plus(offset);
            LabelPosition = LabelPosition.Plus(offset);
            Points = Points.Select(p => p.Plus(offset)).ToList();
        }

        /// <summary>
        /// Neither serializer reads or writes these, so they hold runtime status only.
        /// </summary>
        [XmlIgnore]
        [YAXDontSerialize]
        public int ActiveCountDown { get; set; }

        [XmlIgnore]
        [YAXDontSerialize]
        public DateTime StatusLastSet { get; set; }

        public override string ToString()
        {
            return String.IsNullOrEmpty(Name) ? "Unnamed Area" : Name;
        }
        #endregion Methods
    }
}
