/*
 * Data-contract node holding an index, top and bottom points and a list of lane distances, all
 * serialized, while LaneNodeAreas is excluded from every serializer. Clone is shallow, so a clone
 * shares both lists with the original.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public class LaneNode : ILaneNode
    {
        #region Implementation of ICloneable
        public object Clone()
        {
            var clone = (LaneNode) MemberwiseClone();
            return clone;
        }
        #endregion

        [YAXAttributeForClass]
        [DataMember]
        public int Index { get; set; }

        [DataMember]
        public Vector3 TopPoint { get; set; }

        [DataMember]
        public Vector3 BottomPoint { get; set; }

        [DataMember]
        public List<double> LaneDistances { get; set; }

        [YAXDontSerialize]
        [XmlIgnore]
        public List<ILaneNodeArea> LaneNodeAreas { get; set; }

    }
}
