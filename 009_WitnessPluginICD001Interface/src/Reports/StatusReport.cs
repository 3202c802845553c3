/*
 * Splits a list of module statuses into two element lists. Radar modules become RadarHealth
 * entries matched against the given radars, and every other module becomes a ModuleStatus entry.
 * XmlElement writes each entry directly under the root, with no wrapper element.
 */
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    using System.Collections.Generic;
    using System.Linq;

    using Canary.Common.Common;
    using Canary.Common.Interfaces;

    using Framework.Interfaces;
    using Framework.Interfaces.Enums;

    [XmlRoot(Namespace = "ICDNAV001-StatusReport")]
    public class StatusReport : ISender
    {
        public StatusReport()
        {
        }

        /// <summary>
        /// The two filters are complementary, so each status lands in exactly one list. A radar
        /// status with no matching radar still yields a RadarHealth entry holding default values.
        /// </summary>
        public StatusReport(List<IModuleInfoStatus> moduleInfoStatuses, IEnumerable<IRadar> radars)
        {
            this.RadarHealths =
                moduleInfoStatuses.Where(m => m.Type == ModuleInfoType.Radar)
                                  .Select(m => new RadarHealth(m, radars))
                                  .ToList();
            this.ModuleStatuses =
                moduleInfoStatuses.Where(m => m.Type != ModuleInfoType.Radar)
                                  .Select(m => new ModuleStatus(m))
                                  .ToList();
        }

        public Sender Sender { get; set; }

        [XmlElement("ModuleStatus")]
        public List<ModuleStatus> ModuleStatuses { get; set; }

        [XmlElement("RadarHealth")]
        public List<RadarHealth> RadarHealths { get; set; }
    }
}
