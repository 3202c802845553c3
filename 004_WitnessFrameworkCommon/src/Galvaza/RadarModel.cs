using System;
using YAXLib;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using System.Xml.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Model class holding the default configuration for all Galvaza Radar Products
    /// </summary>
    public class RadarModel : 
        IEquatable<IRadarModel>, IRadarModel
    {
        /// <summary>
        /// Holds the Galvaza one of a kind ID 
        /// </summary>
        [XmlAttribute, YAXAttributeForClass]
        public Guid Id { get; set; }

       
        /// <summary>
        /// Holds the Galvaza internal radar ID
        /// </summary>
        [XmlAttribute, YAXAttributeForClass]
        public int RadarId { get; set; }


        [XmlAttribute, YAXAttributeForClass]
        public string RadarType { get; set; }
        


        [XmlAttribute, YAXAttributeForClass]
        public string RadarModelName { get; set; }

        /// <summary>
        /// A file without this attribute reads back as tracker type 6 under YAXLib.
        /// </summary>
        [XmlAttribute]
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 6)]
        public TrackerTypes RadarTrackerType { get; set; }

        /// <summary>
        /// Missing azimuth range or console type fall back to 0 and RawConsole.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        [YAXAttributeForClass]
        public double AzimuthRange { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = RadarConsoleConnectionType.RawConsole)]
        [YAXAttributeForClass]
        public RadarConsoleConnectionType ConsoleConnectionType { get; set; }

        /// <summary>
        /// Equality compares Id only, and other must be non-null.
        /// </summary>
        public bool Equals(IRadarModel other)
        {
            return Id == other.Id;
        }

        /// <summary>
        /// Returns null when no model name is set.
        /// </summary>
        public override string ToString()
        {
            return RadarModelName;
        }
    }
}
