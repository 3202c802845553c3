/*
 * Holds the Bloodhound module settings. ModuleId and NoPiccadilly are written as attributes by
 * both XmlSerializer and YAXLib, while ConfigFileName and UseConfig are plain elements. The
 * defaults are module 1, an .rpi config file name and UseConfig false.
 */
using System.Xml.Serialization;
using YAXLib;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Common;

namespace Witness.Framework.Common.Settings
{
    public class BloodhoundSettings : BaseSettings
    {
        [YAXAttributeForClass]
        [XmlAttribute]
        public int ModuleId { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public bool NoPiccadilly { get; set; }

        [XmlElement]
        public string ConfigFileName { get; set; }

        [XmlElement]
        public bool UseConfig { get; set; }

        public BloodhoundSettings()
        {
            ModuleName = "Bloodhound 1";
            ModuleId = 1;
            ConfigFileName = "SPxP127Server.rpi";
        }
    }
}
