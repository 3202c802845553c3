/*
 * Builds one radar's health entry for the status report. It finds the radar whose UniqueId matches
 * the module status, then copies the radar's id and name, the mapped connection status and three
 * readings: packet rate, temperature and rotation. If no radar matches, the constructor returns
 * early and every property keeps its default.
 */
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    using System.Collections.Generic;
    using System.Linq;

    using Framework.Interfaces;
    using Framework.Interfaces.Enums;

    public class RadarHealth : ComplexTypeBase
    {
        public RadarHealth()
        {
        }

        public RadarHealth(IModuleInfoStatus moduleInfoStatus, IEnumerable<IRadar> radars)
        {
            // The early return also skips setting Reported, so an unmatched status gets no report
            // time.
            var radar = radars.FirstOrDefault(r => r.UniqueId == moduleInfoStatus.UniqueId);
            if (radar == null)
            {
                return;
            }

            this.RadarId = radar.ObjectId;
            this.Name = radar.Name;
            this.Status = ModuleStatus.MapConnectionStatus(moduleInfoStatus.ConnectionStatus);

            var packetsHealth =
                moduleInfoStatus.HealthInfos.FirstOrDefault(
                    h => h.HealthType == HealthType.PacketRate);
            if (packetsHealth != null)
            {
                // Each reading comes from the first health info of its type. It is forced to 0
                // unless the status is exactly Online, so Warning also gives 0, and it stays 0 if
                // that type is missing. For example, an Offline radar reading 41.5 degrees reports
                // Temp 0.
                this.Packets = this.Status == ConnectionStatus.Online ? packetsHealth.Value : 0;
            }

            var tempHealth = moduleInfoStatus.HealthInfos.FirstOrDefault(h => h.HealthType == HealthType.Temperature);
            if (tempHealth != null)
            {
                this.Temp = this.Status == ConnectionStatus.Online ? tempHealth.Value : 0;
            }

            var rotationHealth = moduleInfoStatus.HealthInfos.FirstOrDefault(h => h.HealthType == HealthType.Rotation);
            if (rotationHealth != null)
            {
                this.Rotation = this.Status == ConnectionStatus.Online ? rotationHealth.Value : 0;
            }

            this.Reported = moduleInfoStatus.LastUpdated.ToLocalTime();
        }

        [XmlAttribute]
        public long RadarId { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public double Packets { get; set; }

        [XmlAttribute]
        public double Temp { get; set; }

        [XmlAttribute]
        public double Rotation { get; set; }

        [XmlAttribute]
        public ConnectionStatus Status { get; set; }
    }
}
