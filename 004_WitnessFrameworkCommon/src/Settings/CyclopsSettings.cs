/*
 * Holds the Cyclops module settings: a list of camera models plus connection details for network,
 * serial, ONVIF and a Milestone address. Only ModuleName gets a default, so CameraModels stays
 * null until it is assigned or loaded.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Common;
using YAXLib;

namespace Witness.Framework.Common.Settings
{
    public class CyclopsSettings : BaseSettings
    {
        /// <summary>
        /// Recursive collection serialisation writes each model as a full nested element named
        /// CameraModel, matching the XmlArrayItem name.
        /// </summary>
        [XmlArrayItem( "CameraModel" )]
        [YAXCollection( YAXCollectionSerializationTypes.Recursive, EachElementName = "CameraModel" )]
        [XmlArray]
        public List<CameraModel> CameraModels { get; set; }

        public CyclopsSettings()
        {
            ModuleName = "Cyclops";
        }

        public int CameraModelId { get; set; }
        public int Port { get; set; }
        public string IPAddress { get; set; }
        public string COMPort { get; set; }
        /// <summary>
        /// Baud is held as a string, not a number.
        /// </summary>
        public string Baud { get; set; }
        public int ConnectionTypeIndex { get; set; }
        public string OnvifUrl { get; set; }
        public string OnvifUsername { get; set; }
        public string OnvifPassword { get; set; }

        public string ExternalSystemId { get; set; }

        public string MilestoneUrl { get; set; }
        public string MilestoneUsername { get; set; }
        public string MilestonePassword { get; set; }
    }
}
