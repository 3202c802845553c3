/*
 * Records the operating mode assigned to one section, with each property marked both as a
 * data-contract member and as a YAXLib attribute on the class element.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    public class SectionMode : ISectionMode, ICloneable
    {
        [DataMember]
        [YAXAttributeForClass]
        public Int32 Id { get; set; }

        [YAXAttributeForClass]
        [DataMember]
        public Guid SectionId { get; set; }

        [YAXAttributeForClass]
        [DataMember]
        public CarriageWayOperatingModes OperatingMode { get; set; }

        public override string ToString()
        {
            return string.Format("SectionId : [{0}], OperatingMode [{1}]", SectionId, OperatingMode);
        }

        public object Clone()
        {
            // Every member is a value type, so this shallow copy is fully independent of the
            // original.
            return this.MemberwiseClone();
        }
    }
}
