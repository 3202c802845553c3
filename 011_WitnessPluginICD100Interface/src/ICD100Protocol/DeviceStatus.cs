using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Plugin.ICD100Protocol
{
    /// <summary>
    /// The state of one module: its connection, overall health and each health reading.
    /// </summary>
    public class DeviceStatus
    {
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer.
        /// </summary>
        public DeviceStatus()
        {
        }

        /// <summary>
        /// When the module is not Online every reading is reported as 0, so stale values are never
        /// sent.
        /// </summary>
        public DeviceStatus(IModuleInfoStatus moduleInfoStatus)
        {
            Name = moduleInfoStatus.Name;
            Type = moduleInfoStatus.Type;
            ConnectionStatus = moduleInfoStatus.ConnectionStatus;
            HealthStatus = moduleInfoStatus.HealthStatus;

            var online = moduleInfoStatus.ConnectionStatus == ConnectionStatus.Online;
            Health = moduleInfoStatus.HealthInfos == null
                ? new List<DeviceHealth>()
                : moduleInfoStatus.HealthInfos.Select(h => new DeviceHealth
                {
                    Type = h.HealthType,
                    Status = h.HealthStatus,
                    Value = online ? h.Value : 0
                }).ToList();
        }

        /// <summary>
        /// The module's name.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The kind of module, for example Radar.
        /// </summary>
        [XmlAttribute]
        public ModuleInfoType Type { get; set; }

        [XmlAttribute]
        public ConnectionStatus ConnectionStatus { get; set; }

        /// <summary>
        /// The module's overall health.
        /// </summary>
        [XmlAttribute]
        public HealthStatus HealthStatus { get; set; }

        /// <summary>
        /// Each reading is a repeated Health element with no wrapping element.
        /// </summary>
        [XmlElement("Health")]
        public List<DeviceHealth> Health { get; set; }
    }

    /// <summary>
    /// One health reading of a module.
    /// </summary>
    public class DeviceHealth
    {
        /// <summary>
        /// What was measured, for example Temperature.
        /// </summary>
        [XmlAttribute]
        public HealthType Type { get; set; }

        [XmlAttribute]
        public HealthStatus Status { get; set; }

        [XmlAttribute]
        public double Value { get; set; }
    }
}
