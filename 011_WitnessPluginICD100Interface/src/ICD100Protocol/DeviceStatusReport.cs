using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;

namespace Witness.Plugin.ICD100Protocol
{
    /// <summary>
    /// Root element holding the status of one module and, for a radar, the device it belongs to.
    /// </summary>
    [XmlRoot(Namespace = "ICDNAV100-DeviceStatusReport")]
    public class DeviceStatusReport
    {
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer.
        /// </summary>
        public DeviceStatusReport()
        {
        }

        /// <summary>
        /// A module that is not a device, such as the Piccadilly master; the Device element is
        /// left out.
        /// </summary>
        public DeviceStatusReport(IModuleInfoStatus moduleInfoStatus)
        {
            Reported = DateTime.UtcNow.ToLocalTime();
            Status = new DeviceStatus(moduleInfoStatus);
        }

        /// <summary>
        /// A radar's status with the radar it belongs to.
        /// </summary>
        public DeviceStatusReport(IModuleInfoStatus moduleInfoStatus, IRadar radar, IEnumerable<IRadarModel> radarModels)
            : this(moduleInfoStatus)
        {
            Device = new Device(radar, radarModels);
        }

        /// <summary>
        /// When the report was built, in local time.
        /// </summary>
        [XmlAttribute]
        public DateTime Reported { get; set; }

        /// <summary>
        /// The radar the status belongs to.
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// The module's state.
        /// </summary>
        public DeviceStatus Status { get; set; }
    }
}
