/*
 * Serialisable behaviour settings for a camera group, with the behaviour type written as an XML
 * attribute and track and selection values as elements.
 */
using System.Xml.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    [XmlRoot("Behaviour")]
    [YAXSerializeAs("Behaviour")]
    public class BehaviourSettings : IBehaviourSettings
    {
        #region Properties
        [XmlAttribute]
        [YAXAttributeForClass]
        public BehaviourTypes BehaviourType { get; set; }

        [XmlElement]
        public int TrackLife { get; set; }

        [XmlElement]
        public int NumberOfTicksToFollow { get; set; }

        [XmlElement]
        public bool SelectClosest { get; set; }

        /// <summary>
        /// When these three are missing from a file, YAXLib uses the listed defaults instead of
        /// raising an error, and those match the constructor, so a fresh instance and a file
        /// without them agree.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = BehaviourFilterType.None)]
        [YAXAttributeForClass]
        public BehaviourFilterType FilterType { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = ClassificationTypes.Unclassified)]
        public ClassificationTypes ClassificationType { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = AlarmPriority.None)]
        public AlarmPriority Priority { get; set; }
        #endregion

        #region Constructor
        public BehaviourSettings ()
        {
            // Defaults are a track life of 2 and 10 ticks to follow, with closest selection off.
            TrackLife = 2;
            NumberOfTicksToFollow = 10;
            SelectClosest = false;
            FilterType = BehaviourFilterType.None;
            ClassificationType = ClassificationTypes.Unclassified;
            Priority = AlarmPriority.None;
        }
        #endregion

        #region Clone Interface
        public object Clone()
        {
            // All members are ints, bools or enums, so the shallow copy shares nothing with the
            // original.
            return MemberwiseClone();
        }
        #endregion
    }
}
