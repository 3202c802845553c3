/*
 * Root element of the configuration document, named Witness for both serializers, holding a
 * version stamp, a last-saved text and the module list. Version starts at 1, is written as a
 * YAXLib attribute on the root and is skipped by XmlSerializer; XmlArrayItem lists the module
 * types XmlSerializer accepts in Modules.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces.Common;
using YAXLib;
using System;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;
namespace Witness.Config.Modules
{
    [XmlRoot("Witness"), YAXSerializeAs("Witness")]
    public class WitnessConfig : IWitnessConfig
	{
        public WitnessConfig()
        {
            Version = 1;
        }
        [XmlElement]
        public string LastSaved { get; set; }

        [YAXAttributeForClass]
        [XmlIgnore]
        public int Version { get; set; }

        [YAXCollection(YAXCollectionSerializationTypes.Recursive,
            EachElementName = "Module")]
        [XmlArrayItem(typeof(ModuleBase)),
        XmlArrayItem(typeof(CanaryModule)),
        XmlArrayItem(typeof(SentinelModule)),
        XmlArrayItem(typeof(BloodhoundModule)),
        XmlArrayItem(typeof(CyclopsModule)),
        XmlArrayItem(typeof(PiccadillyModule)),
        ]
        public List<IModuleConfig> Modules { get; set; }		 
 	}
}
