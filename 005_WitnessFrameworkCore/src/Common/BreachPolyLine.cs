/*
 * Holds an editable polyline of breach points along with display settings (colour, thickness,
 * label, visibility), position data and audit fields. Move shifts the anchor positions and every
 * point in place. Clone copies the point list deeply, so the copy can be edited on its own.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using YAXLib;

namespace Witness.Framework.Core.Common
{
    public class BreachPolyLine : AuditableObject, IBreachPolyLine
    {
        public List<IBreachPolyLinePoint> Points { get; set; }
        public bool ReverseAllSegments { get; set; }

        public bool Active { get; set; }
        public double LineThickness { get; set; }

        public int Color { get; set; }
        public Vector3 LabelPosition { get; set; }
        public bool IsHidden { get; set; }
        public Vector3 Position { get; set; }
        public ICoordinates GeoCoordinates { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = null)]
        public int? ZOrder { get; set; }


        #region IActive
        public int ActiveCountDown { get; set; }
        public DateTime StatusLastSet { get; set; }
        #endregion

        
        public string Name { get; set; }
        #region IPositioned
        public Vector3 PresetPosition { get; set; }
        #endregion

        #region Constructor
        public BreachPolyLine()
        {
            Name = "New Breach Line";
            Active = true;
            PresetPosition = new Vector3();
            Points = new List<IBreachPolyLinePoint>();
            Position = new Vector3();
            LabelPosition = new Vector3();
            UniqueId = Guid.NewGuid();
            LineThickness = 2;
            // Color holds an ARGB integer from System.Drawing, so new lines start white and 2
            // thick.
            Color = System.Drawing.Color.White.ToArgb();
        }
        #endregion Constructor

        #region IPositioned
        public void Move(Vector3 offset)
        {
            Position = Position.Plus(offset);
            PresetPosition = PresetPosition.Plus(offset);
            LabelPosition = LabelPosition.Plus(offset);

            // Points are reached through the interface. When the list holds boxed
            // BreachPolyLinePoint structs, the setters change the boxes inside the list, not
            // temporary copies. The offset's Z is not used.
            foreach (IBreachPolyLinePoint point in Points)
            {
                point.X += offset.X;
                point.Y += offset.Y;
            }
        }
        #endregion

        public object Clone()
        {
            // Every field other than Points is copied as it stands.
            var clone = (BreachPolyLine)MemberwiseClone();
            // Each point is cloned, so moving the clone leaves the original's points in place.
            clone.Points = Points.ConvertAll(point => (IBreachPolyLinePoint) point.Clone());
            return clone;
        }
    }
}
