/*
 * Settings for a Cyclops module: cameras, camera groups, camera models, connection providers, an
 * input device, cooldown times and on-screen text templates. The class carries attributes for both
 * YAXLib and System.Xml.Serialization, so either serializer can write it. The XmlInclude list
 * names the concrete provider classes that XmlSerializer must know about.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using YAXLib;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Core.ConnectionProviders;

namespace Witness.Config.Modules
{
    [YAXSerializeAs("CyclopsModule")]
    [XmlInclude(typeof(EthernetConnectionProvider))]
    [XmlInclude(typeof(PelcoIPConnectionProvider))]
    [XmlInclude(typeof(FlirConnectionProvider))]
    [XmlInclude(typeof(SerialConnectionProvider))]
    [XmlInclude(typeof(VipXConnectionProvider))]
    public class CyclopsModule : ModuleBase, ICyclopsModule
    {
        [XmlElement]
        public int TickTime { get; set; }

        [XmlElement]
        public int VipxLoggingLevel { get; set; }

        /// <summary>
        /// The collections, InputDevice, TickTime and MinSeen are left at their defaults (null or
        /// 0), so code reading a new instance must handle null lists. The two template strings
        /// match their YAXErrorIfMissed defaults.
        /// </summary>
        public CyclopsModule()
        {
            App = ApplicationTypes.Cyclops;
            VipxLoggingLevel = 1;
            PauseTimeout = 5000;
            OverrideTimeout = 10000;
            FollowOverrideTimeout = 3500;
            // These are composite format strings whose slots are filled in order. For example,
            // formatting the primary template with 12, 40 and 3 gives "ID (12) SPD (40) SEV (3)".
            OnScreenDisplayPrimaryTemplate = "ID ({0}) SPD ({1}) SEV ({2})";
            OnScreenDisplaySecondaryTemplate = "ALARM ({0}) {1}";
        }

        public IInputDevice InputDevice { get; set; }

        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "CameraGroup")]
        [XmlArrayItem("CameraGroup")]
        public List<ICameraGroup> CameraGroups { get; set; }

        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Camera")]
        [XmlArrayItem("Camera")]
        public List<ICamera> Cameras { get; set; }

        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Provider")]
        [XmlArrayItem("Provider")]
        public List<IConnectionProvider> Providers { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int MinSeen { get; set; }

        /// <summary>
        /// Get or sets the pause cooldown period in milliseconds. Defaults to 5000 milliseconds.
        /// </summary>
        [XmlAttribute]
        [YAXAttributeForClass]
        public int PauseTimeout { get; set; }

        /// <summary>
        /// Gets or sets the override cooldown period in milliseconds. Defaults to 10000 milliseconds.
        /// </summary>
        [XmlAttribute]
        [YAXAttributeForClass]
        public int OverrideTimeout { get; set; }

        /// <summary>
        /// Cooldown in the same style as the two above; the constructor sets it to 3500.
        /// </summary>
        [XmlAttribute]
        [YAXAttributeForClass]
        public int FollowOverrideTimeout { get; set; }


        /// <summary>
        /// List of CameraModels
        /// </summary>
        [XmlArrayItem("CameraModel")]
        [XmlArray]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "CameraModel")]
        public List<ICameraModel> CameraModels { get; set; }

        /// <summary>
        /// OSD String format
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = "ID ({0}) SPD ({1}) SEV ({2})")]
        [XmlAttribute]
        [YAXAttributeForClass]
        public string OnScreenDisplayPrimaryTemplate { get; set; }

        /// <summary>
        /// OSD String secondary format
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = "ALARM ({0}) {1}")]
        [XmlAttribute]
        [YAXAttributeForClass]
        public string OnScreenDisplaySecondaryTemplate { get; set; }

        /// <summary>
        /// OSD Speed Unit Format
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = SpeedUnits.KilometersPerHour)]
        public SpeedUnits OnScreenDisplaySpeedUnit { get; set; }
    }
}
