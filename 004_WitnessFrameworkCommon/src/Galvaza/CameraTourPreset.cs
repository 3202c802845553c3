/*
 * Holds one step of a camera tour: which preset to visit, the step's place in the tour order, how
 * long to rest there, and whether the step is enabled.
 */
using Witness.Framework.Interfaces;
using YAXLib;
using System.Xml.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    public class CameraTourPreset : ICameraTourPreset
    {
        /// <summary>
        /// New steps rest for 5 unless set otherwise; Enabled starts false.
        /// </summary>
        public CameraTourPreset()
        {
            RestDuration = 5;
        }

        #region ICameraTourPreset Members

        [XmlAttribute]
        [YAXAttributeForClass]
        public int PresetId { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int Order { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public uint RestDuration { get; set; }

        /// <summary>
        /// When YAX reads a file that lacks this attribute, it does not fail and Enabled keeps
        /// false.
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore)]
        public bool Enabled { get; set; }

        #endregion

        #region IProtocolConvertable Members

        public object Clone()
        {
            var preset = (CameraTourPreset)MemberwiseClone();
            return preset;
        }
        #endregion
    }
}
