/*
 * Holds a labelled anchor marker: its position, label position and text, colours, shape, size,
 * z-order and visibility flags. Move shifts the anchor and its label together, and Clone gives a
 * shallow copy.
 */
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    public class AnchorNode : AuditableObject, IAnchorNode
    {
        #region Property implementations
        #region IAnchorNode Members
        public int AnchorId{get;set;}

        public Vector3 AnchorPosition { get; set; }

        public int Color{get;set;}

        public bool IsHidden{get;set;}
                
        public Vector3 LabelPosition{get;set;}
        #endregion

        #region IPositioned Members
        
        public int AnchorSize{ get; set; }

        public int AnchorColour { get; set; }

        public int LabelFontColour { get; set; }

        public string LabelTitle { get; set; }

        public string LabelText { get; set; }

        public bool AutoHideLabel { get; set; }

        public AnchorShapeType AnchorShape { get; set; }
        

        public string SentinelId { get; set; }

        public bool Share { get; set; }
        #endregion
        #region ICenterPosition Members

        public Vector3 Position { get; set; }

        #endregion
        #region ICoordinates Members

        public ICoordinates GeoCoordinates { get; private set; }

        #endregion        

        public int? ZOrder { get; set; }

        #endregion

        #region Event Implementations

        #endregion

        #region Event Handler Implementations

        #endregion

        #region Public Method Implementations
        /// <summary>
        /// Applies the same offset to Position and LabelPosition through Plus, so the label keeps
        /// its place relative to the anchor. AnchorPosition is not touched by this method.
        /// </summary>
        public void Move(Vector3 offset)
        {
            Position = Position.Plus(offset);
            LabelPosition = LabelPosition.Plus(offset);
        }
        #endregion

        #region IProtocolConvertable Members

        public object Clone()
        {
            // MemberwiseClone copies fields shallowly, so reference-typed members such as
            // GeoCoordinates stay shared with the original.
            return MemberwiseClone();
        }

        #endregion
    }
}
