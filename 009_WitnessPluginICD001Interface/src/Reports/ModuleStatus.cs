/*
 * Turns a framework module status into an XML element. The element holds the module name, a mapped
 * connection status and the last-update time converted to local time.
 */
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    using Framework.Interfaces;
    using Framework.Interfaces.Enums;

    public class ModuleStatus : ComplexTypeBase
    {
        public ModuleStatus()
        {
        }

        public ModuleStatus(IModuleInfoStatus moduleInfoStatus)
        {
            this.Name = moduleInfoStatus.Name;
            this.Status = MapConnectionStatus(moduleInfoStatus.ConnectionStatus);
            // ToLocalTime treats a Utc or Unspecified value as UTC and returns a Local value
            // unchanged.
            this.Reported = moduleInfoStatus.LastUpdated.ToLocalTime();
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public ConnectionStatus Status { get; set; }

        /// <summary>
        /// Maps the framework connection states onto the report's own ConnectionStatus by name. Any
        /// value outside the three cases reports as Offline. RadarHealth reuses this mapping.
        /// </summary>
        public static ConnectionStatus MapConnectionStatus(Framework.Interfaces.Enums.ConnectionStatus connectionStatus)
        {
            switch (connectionStatus)
            {
                case Framework.Interfaces.Enums.ConnectionStatus.Online:
                    return ConnectionStatus.Online;
                case Framework.Interfaces.Enums.ConnectionStatus.Offline:
                    return ConnectionStatus.Offline;
                case Framework.Interfaces.Enums.ConnectionStatus.Warning:
                    return ConnectionStatus.Warning;
                default:
                    return ConnectionStatus.Offline;
            }
        }
    }
}
