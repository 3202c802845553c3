/*
 * Abstract base for module settings stored as XML. Its defaults are PiccadillyAddress "localhost",
 * group "Witness", a search timeout of 8 and auto-discovery off.
 */
using System.Xml.Serialization;
using YAXLib;

namespace Witness.Framework.Core.Common
{
    public abstract class BaseSettings
    {
        [XmlAttribute]
        [YAXAttributeForClass]
        public string PiccadillyAddress { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public string ModuleName { get; set; }

        /// <summary>
        /// A missing attribute yields a YAXLib warning and false.
        /// </summary>
        [YAXAttributeForClass, YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = false)]
        public bool UseAutoDiscovery { get; set; }

        [XmlElement]
        public string GroupName { get; set; }

        [XmlElement]
        public int PiccadillySearchTimeout { get; set; }

        public BaseSettings()
        {
            PiccadillyAddress = "localhost";
            GroupName = "Witness";
            PiccadillySearchTimeout = 8;
            UseAutoDiscovery = false;
        }
    } 
}
