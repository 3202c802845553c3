/*
 * A value-type vertex of a breach polyline, with X, Y, a name and a CrossingDirection. YAXLib
 * writes it as a Position element with attributes, and it is also a data contract. Equality
 * compares X, Y and CrossingDirection but ignores Name, and the arithmetic operators combine
 * directions with | and & alongside the coordinates.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Core.Common
{
    [YAXSerializeAs("Position")]
    [DataContract]
    public struct BreachPolyLinePoint : IBreachPolyLinePoint
    {
        [DataMember]
        [YAXAttributeForClass]
        public double X { get; set; }
        [YAXAttributeForClass]
        [DataMember]
        public double Y { get; set; }
        [YAXAttributeForClass]
        [DataMember]
        public string Name { get; set; }
        [YAXAttributeForClass]
        [DataMember]
        public CrossingDirection CrossingDirection { get; set; }
        
        [YAXDontSerialize]
        public Vector3 Vector3
        { 
            // Built fresh on each read with only X and Y set, and left out of YAX output.
            get { return new Vector3 { X =  X, Y = Y}; } 
        }

        public object Clone()
        {
            // Returned boxed as object, as a separate copy of all four fields.
            var clone = new BreachPolyLinePoint
            {
                X = X,
                Y = Y,
                CrossingDirection = CrossingDirection,
                Name = Name
            };
            return clone;
        }

        #region Operator Equals Overrides
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is BreachPolyLinePoint && Equals((BreachPolyLinePoint)obj);
        }
        public static bool operator ==(BreachPolyLinePoint v1, BreachPolyLinePoint v2)
        {
            return v1.Equals(v2);
        }
        public static bool operator !=(BreachPolyLinePoint v1, BreachPolyLinePoint v2)
        {
            return (!(v1 == v2));
        }

        public static BreachPolyLinePoint operator +(BreachPolyLinePoint v1, BreachPolyLinePoint v2)
        {
            // Example: (1,2) with direction A plus (3,4) with direction B gives (4,6) with A | B.
            // Name is not carried over.
            return new BreachPolyLinePoint { X = v1.X + v2.X, Y = v1.Y + v2.Y, CrossingDirection = v1.CrossingDirection | v2.CrossingDirection };
        }
        public static BreachPolyLinePoint operator -(BreachPolyLinePoint v1, BreachPolyLinePoint v2)
        {
            // (5,5) - (2,1) gives (3,4), keeping only the direction bits the two operands share.
            return new BreachPolyLinePoint { X = v1.X + v2.X * -1, Y = v1.Y + v2.Y * -1, CrossingDirection = v1.CrossingDirection & v2.CrossingDirection};
        }
        public static BreachPolyLinePoint operator *(BreachPolyLinePoint v1, double scalar)
        {
            // Scales X and Y only; the direction is kept and Name is dropped.
            return new BreachPolyLinePoint { X = v1.X * scalar, Y = v1.Y * scalar, CrossingDirection = v1.CrossingDirection };
        }

        private bool Equals(BreachPolyLinePoint other)
        {
            // With double.Epsilon as the tolerance, the coordinates must in effect be equal.
            return
                Math.Abs(other.X - X) < double.Epsilon && Math.Abs(other.Y - Y) < double.Epsilon &&
                CrossingDirection == other.CrossingDirection;
        }

        public override int GetHashCode()
        {
            // Combines the fields Equals compares by multiply-and-xor; unchecked lets overflow
            // wrap instead of throwing.
            unchecked
            {
                int result = X.GetHashCode();
                result = (result * 401) ^ Y.GetHashCode();
                result = (result * 401) ^ CrossingDirection.GetHashCode();
                return result;
            }
        }
        #endregion Operator Equals Overrides
    }
}
