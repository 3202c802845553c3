/*
 * Models a road carriageway as ordered cross-section nodes, lanes and sections, and derives
 * geometry from them for display and track checks. CreateAreas is the entry point: it sorts the
 * sections and builds the outline polygon used by ContainsPoint. It then has CreateLaneAreas fill
 * in each lane's line and area and each node's per-lane areas, and has CreateSectionAreas fill in
 * each section's line, area, centroid, origin distance and covering radar ids.
 * SetLengthInformation and TrackDirectionOk only read geometry that CreateAreas has stored, so
 * they need it to run first. The class also carries DataContract and YAXLib attributes for
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using NLog;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public class LaneCarriageway : ILaneCarriageway, IPositioned, ICenterPosition, IUIProperties, ICloneable
    {
        /// <summary>
        /// Outline polygon: the top points of every node in order, then the bottom points in
        /// reverse. It is only assigned in CreateAreas.
        /// </summary>
        private Vector3[] _carriageWayPoints;
        private IDateTimeRestriction _timeRestriction;

        #region Public Properties

        [DataMember]
        [YAXAttributeForClass]
        public int Id { get; set; }

        /// <summary>
        /// Kept apart from Id: CreateSectionAreas copies Id to each section's CarriageWayId and
        /// this value to ReportedCarriageWayId.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        [DataMember]
        [YAXAttributeForClass]
        public int CarriagewayId { get; set; }

        [DataMember]
        [YAXAttributeForClass]
        public string Name { get; set; }

        /// <summary>
        /// Added to every section's midpoint distance in CreateSectionAreas.
        /// </summary>
        [DataMember]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        [YAXAttributeForClass]
        public int OriginDistance { get; set; }

        [DataMember]
        [YAXAttributeForClass]
        public int Color { get; set; }

        [DataMember]
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool ShowSectionLabels { get; set; }

        /// <summary>
        /// Stores the sections in descending distance order in CreateAreas, and is XORed with each
        /// lane's own flag to flip the lane node directions.
        /// </summary>
        [DataMember]
        [YAXAttributeForClass]
        public bool ReverseDirection { get; set; }

        /// <summary>
        /// List order matters: geometry walks the nodes in this order, each giving a top and bottom
        /// edge point and lane distances measured from the top point.
        /// </summary>
        [DataMember]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Node")]
        public List<ILaneNode> Nodes { get; set; }

        [DataMember]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Lane")]
        public List<ILaneDetails> Lanes { get; set; }

        [DataMember]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Section")]
        public List<ILaneSection> Sections { get; set; }

        [DataMember]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Profile")]
        public List<ICarriagewayProfile> CarraigeWayProfiles { get; set; }

        [DataMember]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 1)]
        public int TrackerChannel { get; set; }

        [DataMember]
        [YAXAttributeForClass]
        public bool Active { get; set; }

        [DataMember]
        [YAXAttributeForClass]
        public bool HideTracks { get; set; }

        #endregion

        #region Serialized Properties

        [DataMember]
        public Vector3 PresetPosition { get; set; }

        [DataMember]
        public Vector3 LabelPosition { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        [DataMember]
        public bool IsHidden { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = TimeRestrictionTypes.ShowAlways)]
        [DataMember]
        public TimeRestrictionTypes TimeRestrictionType { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = "")]
        [DataMember]
        public IDateTimeRestriction TimeRestriction
        {
            get { return _timeRestriction; }
            set
            {
                // Clearing the restriction only resets the type when it was True; any other type
                // set earlier is kept as it is.
                if (value == null && TimeRestrictionType == TimeRestrictionTypes.True)
                    TimeRestrictionType = TimeRestrictionTypes.ShowAlways;
                // Any non-null restriction forces the type to True, whatever was set before.
                if (value != null)
                    TimeRestrictionType = TimeRestrictionTypes.True;
                
                _timeRestriction = value;
            }
        }

        [YAXAttributeForClass]
        [DataMember]
        public double CameraHeightOffset { get; set; }

        #endregion

        #region Implemented Interfaces

        /// <summary>
        /// These three have no DataMember, so data contract serialization leaves them out, since
        /// DataContract serializes only opted-in members.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public Vector3 Position { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public ICoordinates GeoCoordinates { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public int? ZOrder { get; set; }

        public bool ContainsPoint(Vector3 vector3)
        {
            // An empty outline gives false without calling the polygon test.
            return _carriageWayPoints.Length > 0 && _carriageWayPoints.ContainsPoint(vector3);
        }

        public void Move(Vector3 offset)
        {
        }

        #endregion
        
        public object Clone()
        {
            // MemberwiseClone shares every other reference with the original (profiles, time
            // restriction, outline array). Only the node, lane and section lists are rebuilt from
            // cloned elements, so each element must implement ICloneable or the cast throws.
            var clone = (LaneCarriageway) MemberwiseClone();

            clone.Nodes = Nodes.Select(item => (ILaneNode) ((ICloneable) item).Clone()).ToList();
            clone.Lanes = Lanes.Select(item => (ILaneDetails) ((ICloneable)item).Clone()).ToList();
            clone.Sections = Sections.Select(item => (ILaneSection) ((ICloneable)item).Clone()).ToList();

            return clone;
        }

        /// <summary>
        /// CarraigeWayProfiles is not created here, unlike the other lists.
        /// </summary>
        public LaneCarriageway()
        {
            Id = 0;
            Name = "";
            Active = true;
            ShowSectionLabels = true;
            
            Nodes = new List<ILaneNode>();
            Lanes = new List<ILaneDetails>();
            Sections = new List<ILaneSection>();
            Position = new Vector3();
            PresetPosition = new Vector3();
            LabelPosition = new Vector3();
        }

        /// <summary>
        /// Only sections and lanes get new Guids; nodes are left unchanged.
        /// </summary>
        public void ResetIds()
        {
            foreach (var section in Sections)
                section.UniqueId = Guid.NewGuid();

            foreach (var lane in Lanes)
                lane.UniqueId = Guid.NewGuid();
        }

        public void CreateAreas(List<ITracker> trackers)
        {
            // CreateSectionAreas re-sorts ascending by distance anyway, so this order only affects
            // how Sections is stored.
            Sections = ReverseDirection
                ? Sections.OrderByDescending(s => s.SectionDistance).ToList()
                : Sections.OrderBy(s => s.SectionDistance).ToList();

            // For example, three nodes give T0, T1, T2, B2, B1, B0: a closed ring around the whole
            // carriageway.
            _carriageWayPoints = Nodes.Select(n => n.TopPoint).ToArray().Concat(Nodes.Select(n => n.BottomPoint).Reverse()).ToArray();

            // Lane areas must exist before anything reads LaneNodeAreas; section areas only use
            // the nodes.
            CreateLaneAreas(Id, ReverseDirection, Nodes, Lanes);
            CreateSectionAreas(trackers, this, OriginDistance, Nodes, Sections);
        }

        /// <summary>
        /// Builds lanes from top to bottom. Each lane's upper edge is the previous lane's lower
        /// edge, starting from the node top points. Lane k's lower edge lies at the k-th smallest
        /// LaneDistance along each node, measured from top toward bottom. For example, top (0,0),
        /// bottom (0,10) and distances {3,6} give a lower point of (0,3) for lane 0 and (0,6) for
        /// lane 1, while lane 2 is closed by the bottom point (0,10). Indices are expected to run
        /// from 0 to lanes.Count - 1.
        /// </summary>
        public static void CreateLaneAreas(int carriagewayId, bool reverseDirection, IList<ILaneNode> nodes, ICollection<ILaneDetails> lanes)
        {
            // Define lane areas
            var lanePoints = nodes.Select(n => n.TopPoint).ToList();
            // The order by Index matters because lanePoints carries each lane's lower edge over as
            // the next lane's upper edge.
            foreach (var lane in lanes.OrderBy(l => l.Index))
            {
                // Set lane information
                lane.LaneLine = lanePoints;

                // The area is the upper edge forward plus the lower edge reversed, so it holds
                // twice as many points as there are nodes.
                lane.CarriageWayId = carriagewayId;

                // Get the points
                var points = lanePoints.ToList();

                // Check if this is the top lane
                if (lane.Index == lanes.Count - 1)
                {
                    // The last lane is closed by the bottom points
                    points.AddRange(nodes.Select(n => n.BottomPoint).Reverse());
                }
                else
                {
                    // Get the lane index
                    var laneIndex = lane.Index;
                    // Generate the points based on the single lane point near the top of the node (above the gap)
                    lanePoints = nodes.Select(node => new {node, distance = node.TopPoint.DistanceTo(node.BottomPoint)}).Select(a => new { a, prop = a.node.LaneDistances.OrderBy(n => n).ElementAt(laneIndex) / a.distance }).Select(a => new Vector3
                                                                                                                                                                                                                                              {
                                                                                                                                                                                                                                                  X = a.a.node.TopPoint.X + ((a.a.node.BottomPoint.X - a.a.node.TopPoint.X) * a.prop), 
                                                                                                                                                                                                                                                  Y = a.a.node.TopPoint.Y + ((a.a.node.BottomPoint.Y - a.a.node.TopPoint.Y) * a.prop)
                                                                                                                                                                                                                                              }).ToList();

                    // Return the top set
                    points.AddRange(lanePoints.Select(p => p).Reverse());
                }

                // Store the lane area
                lane.LaneArea = points;
            }

            // Define node areas
            foreach (var node in nodes)
            {
                // Set the lane node areas
                var index = nodes.IndexOf(node);
                // Each node except the last gets one area per lane (LaneDistances.Count + 1) for
                // the strip between it and the next node. The last node keeps the empty list.
                node.LaneNodeAreas = new List<ILaneNodeArea>();

                // If we are at the end, there are no more pairs
                if (index >= nodes.Count - 1)
                    return;

                // Go through each of hte lane distances, plus the body of the lane area
                for (var i = 0; i <= node.LaneDistances.Count; i++)
                {
                    // Get the lane area
                    var laneIndex = i;
                    // A lane must exist for every index up to LaneDistances.Count, or First
                    // throws.
                    var lane = lanes.First(l => l.Index == laneIndex);
                    // Picks the strip's corners from the lane ring. With three nodes the ring has
                    // 6 points, so for node 0 the corners are upper 0, upper 1, ring[4] (lower at
                    // node 1) and ring[5] (lower at node 0).
                    var laneAreaCount = lane.LaneArea.Count;
                        
                    // Create the area for the node
                    var area = new List<Vector3>
                                   {
                                       lane.LaneArea[index], 
                                       lane.LaneArea[index + 1], 
                                       lane.LaneArea[laneAreaCount - (index + 2)], 
                                       lane.LaneArea[laneAreaCount - (index + 1)]
                                   };

                    // Get the centroid
                    var centroid = new Vector3
                    {
                        X = (area[0].X + area[1].X + area[2].X + area[3].X)/4.0,
                        Y = (area[0].Y + area[1].Y + area[2].Y + area[3].Y)/4.0,
                    };

                    // Get the directions
                    var direction1 = area[0].AngleTo(area[1]);
                    // Both directions point from this node toward the next one, one along the
                    // upper edge and one along the lower edge.
                    var direction2 = area[3].AngleTo(area[2]);

                    // If it's the reverse, flip the directions
                    if (reverseDirection ^ lane.ReverseDirection)
                    {
                        // Flips only when exactly one of the carriageway and the lane is reversed;
                        // when both are reversed the flips cancel.
                        direction1 = area[1].AngleTo(area[0]);
                        direction2 = area[2].AngleTo(area[3]);
                    }

                    // Create the node area
                    node.LaneNodeAreas.Add(new LaneNodeArea
                                               {
                                                   Centroid = centroid,
                                                   Direction = AverageAngle(direction1, direction2),
                                                   LaneId = lane.Id
                                               });
                }
            }
        }

        /// <summary>
        /// For each section in ascending distance, walks along the top points, subtracting segment
        /// lengths until the segment holding SectionDistance is found. It then interpolates the
        /// same proportion along the top and bottom edges to get a two-point section line. For
        /// example, top points (0,0), (10,0), (10,5) and distance 12 leave 2 after the first
        /// segment, so the proportion is 2/5 = 0.4 and the point is (10,2). A distance past the end
        /// leaves proportion 0 at the last node, and nodes[0] must exist.
        /// </summary>
        public static void CreateSectionAreas(List<ITracker> trackers, ILaneCarriageway carriageWay, int originDistance, List<ILaneNode> nodes, List<ILaneSection> sections)
        {
            // Get a copy of the nodes list
            var laneNodes = nodes.OrderBy(nodes.IndexOf).ToList();
            
            // Define section areas
            var i = 0;
            // Holds the previous section's distance, 0 for the first section.
            var displayDistance = 0.0;
            foreach (var section in sections.OrderBy(s => s.SectionDistance))
            {
                // Create the section line
                var node = nodes[0];
                var previous = nodes[0];
                var distance = section.SectionDistance;
                var proportion = 0.0;
                var slineNodes = new List<Vector3>();
                for (var x = 1; x < nodes.Count; x++)
                {
                    // Get the nodes to use
                    node = nodes[x];

                    // Get the distance of the segment
                    var segDistance = previous.TopPoint.DistanceTo(node.TopPoint);

                    // Check if we surpassed our target distance
                    if (distance > segDistance)
                    {
                        // More distance to go
                        distance -= segDistance;
                    }
                    else
                    {
                        // Return the distance we traveled into the segment
                        proportion = distance/segDistance;
                        // A distance equal to the segment length gives proportion 1, the end of
                        // that segment.
                        break;
                    }

                    // Set the previous node
                    previous = node;
                }
                
                // Calculate the spline point
                slineNodes.Add(new Vector3
                                    {
                                        X = previous.TopPoint.X + ((node.TopPoint.X - previous.TopPoint.X) * proportion),
                                        Y = previous.TopPoint.Y + ((node.TopPoint.Y - previous.TopPoint.Y) * proportion)
                                    });
                slineNodes.Add(new Vector3
                                    {
                                        X = previous.BottomPoint.X + ((node.BottomPoint.X - previous.BottomPoint.X) * proportion),
                                        Y = previous.BottomPoint.Y + ((node.BottomPoint.Y - previous.BottomPoint.Y) * proportion)
                                    });
                                
                // Set the points in the section
                section.SectionLine = slineNodes;

                // Get the current
                var currentLine = new List<Vector3>();
                var previousLine = new List<Vector3>();

                // Get the previous to use in the section
                if (i > 0)
                {
                    // Uses the same ascending order as the loop; element 0 of the line is the top
                    // point and element 1 the bottom point.
                    previousLine = sections.OrderBy(s => s.SectionDistance).ToList()[i - 1].SectionLine;
                    currentLine.Add(previousLine[0]);
                }

                // Add the top half (start from and then jump the most left until we get to the section)
                // Create array of the points we want and then dump them against the area
                var uppernodes = laneNodes.Where(n => laneNodes.IndexOf(n) < laneNodes.IndexOf(node)).ToList();
                // Builds the ring as: previous top, remaining top points before the segment end,
                // section top, section bottom, those bottom points reversed, then previous bottom.
                currentLine.AddRange(uppernodes.Select(n => n.TopPoint));
                
                // Calculate our spline points
                currentLine.Add(section.SectionLine[0]);
                currentLine.Add(section.SectionLine[1]);
                
                // Add the last half (from the most right point back to the first point) (use Linq Reverse method)
                currentLine.AddRange(uppernodes.Select(n => n.BottomPoint).Reverse());

                // If we created an initial spline, add it back in
                if (previousLine.Count > 0)
                    currentLine.Add(previousLine[1]);

                // Removes the used nodes so the next section's ring starts after this section
                // line.
                foreach (var n in uppernodes)
                    laneNodes.Remove(n);

                section.SectionArea = currentLine;
                section.SectionCentroid = GetSectionCentroid(currentLine);
                
                // Places the section at the midpoint of its span plus the origin. For example,
                // origin 100, previous distance 40 and this distance 60 give 100 + 60 - 10 = 150.
                section.OriginDistance = originDistance + section.SectionDistance - ((section.SectionDistance - displayDistance)/2);

                // Set the section radar list
                if (trackers != null)
                {
                    var centre = section.SectionCentroid;
                    // Keeps radars whose range reaches the section centroid; Distinct drops
                    // repeats when several trackers share a radar.
                    section.RadarIds = trackers
                        .Where(tracker => tracker.Radar.Position.DistanceTo(centre) <= tracker.Radar.Range)
                        .Select(t => t.Radar.ObjectId)
                        .Distinct()
                        .ToList();
                }

                // Set the distance to the previous
                section.CarriageWayId = carriageWay.Id;
                section.ReportedCarriageWayId = carriageWay.CarriagewayId;
                section.CarriagewayName = carriageWay.Name;
                displayDistance = section.SectionDistance;

                // Increment the index
                i++;
            }
        }

        /// <summary>
        /// Averages the length of the section's two long edges. It sums the path over the first
        /// half of the ring points, then the path over the second half, and halves the total. With
        /// 6 points, mid is 3, so it sums 0→1→2 and 3→4→5; the steps 2→3 and 5→0 are not counted.
        /// It needs a non-empty SectionArea and SectionStatistics.
        /// </summary>
        public void SetLengthInformation()
        {
            foreach (var section in Sections)
            {
                // Get the total points
                var points = section.SectionArea.ToList();

                // Get the middle index
                var mid = points.Count/2;

                // Loop through the number of left points
                var totalLength = 0.0;
                // Starting from points[0] makes the first step zero length.
                var lastPoint = points[0];
                for (var i = 0; i < mid; i++)
                {
                    // Get the lp point
                    var lpPoint = points[i];

                    // Get the length of the segment
                    totalLength += lastPoint.DistanceTo(lpPoint);

                    // Store the last point
                    lastPoint = lpPoint;
                }

                // Loop through the number of right points
                lastPoint = points[mid];
                for (var i = mid; i < points.Count; i++)
                {
                    // Get the rp point
                    var rpPoint = points[i];

                    // Get the length of the segment
                    totalLength += lastPoint.DistanceTo(rpPoint);

                    // Store the last point
                    lastPoint = rpPoint;
                }

                // Store the average distance
                section.SectionStatistics.AverageLength = totalLength/2.0;
            }
        }

        /// <summary>
        /// Compares the track heading with the direction of the nearest node area of the track's
        /// lane. Reversing becomes true when they differ by more than 60 degrees, and false
        /// otherwise. It returns with nothing changed when the track has no lane info or that lane
        /// has no node areas.
        /// </summary>
        public void TrackDirectionOk(ITrack track)
        {
            // Check the track for a valid lane
            if (track.LaneInfo == null)
                return;

            // Get the closest node point
            var points = Nodes.SelectMany(n => n.LaneNodeAreas.Where(na => na.LaneId == track.LaneInfo.LaneID)).ToList();
            var areas = points.OrderBy(area => area.Centroid.DistanceTo(track.Position)).FirstOrDefault();

            // If we got nothing, return
            if (areas == null)
                return;

            // Check the direction
            var difference = AngleDifference(areas.Direction, track.DirectionDegrees);
            track.LaneInfo.Reversing = difference > 60;
        }

        private static double AngleDifference(double angle0, double angle1)
        {
            // Gives the smallest gap between two headings, from 0 to 180. For example, 350 and 10:
            // 520 % 360 = 160, minus 180 is -20, so the result is 20.
            return Math.Abs(((((angle0 + 180) - angle1) % 360 + 360) % 360) - 180);
        }

        /// <summary>
        /// Averages two headings across the 0/360 wrap. For example, 350 and 10 are swapped to 10
        /// and 350; the gap 340 is over 180, so 350 becomes -10 and the average is 0. For 340 and
        /// 10 the average is -5, which becomes 355.
        /// </summary>
        private static double AverageAngle(double angle0, double angle1)
        {
            // If the angle0 > angle1, switch them around
            if (angle0 > angle1)
            {
                var ang0 = angle0;
                angle0 = angle1;
                angle1 = ang0;
            }

            // Calculate the difference
            if ((angle1 - angle0) > 180)
            {
                angle1 -= 360;
            }

            // Using degrees
            var average = (angle1 + angle0) / 2.0;

            if (average < 0)
                average += 360;

            return average;
        }

        /// <summary>
        /// Computes the polygon centroid with the shoelace formula. No points give a zero vector,
        /// and fewer than three distinct points return the first point. Winding direction doesn't
        /// matter, because the sums and the area change sign together.
        /// </summary>
        public static Vector3 GetSectionCentroid(IList<Vector3> polygon)
        {
            int memberCount = polygon.Count;
            if (memberCount == 0)
                return new Vector3();
            if (memberCount < 3 || polygon.Distinct().Count() < 3)
                return polygon[0];

            double area = 0;
            double wx = 0, wy = 0;

            for (var i = 0; i < polygon.Count; i++)
            {
                var p1 = polygon[i];
                // Wraps to the first point so the last edge closes the polygon.
                var p2 = (i < (polygon.Count - 1)) ? polygon[i+1] : polygon[0];

                var common = p1.X*p2.Y - p2.X*p1.Y;

                wx += (p2.X + p1.X)*common;
                wy += (p2.Y + p1.Y)*common;
                area += common;
            }

            return new Vector3
                       {
                           X = wx/(area*3),
                           Y = wy/(area*3)
                       };
        }

        public override string ToString()
        {
            // Falls back to a fixed label when Name is null or empty.
            return string.IsNullOrEmpty(Name) ? "Unnamed Section" : Name;
        }
    }
}
