/*
 * Pairs an area id with a parameters id and two sort keys, so a list of pairs sorts by type order
 * first and then by order within the group.
 */
using System;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    public class AreaParamsPair : ICloneable, IComparable
    {
        public int AreaId { get; set; }
        public int ParamsId { get; set; }

        // Order for this area within the Group
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int Order { get; set; }

        // Type Ordering M, C, N, O (required for alarm evaluation)
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int TypeOrder { get; set; }

        public AreaParamsPair()
        {
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            var otherAreaParamsPair = (AreaParamsPair)obj;
            // Example: (TypeOrder 1, Order 5) sorts before (TypeOrder 2, Order 0). A null argument
            // sorts before this instance, and an argument of another type throws
            // InvalidCastException at the cast.
            var tcompare = TypeOrder.CompareTo(otherAreaParamsPair.TypeOrder);

            return tcompare != 0 ? tcompare : Order.CompareTo(otherAreaParamsPair.Order);
        }
    }
}
