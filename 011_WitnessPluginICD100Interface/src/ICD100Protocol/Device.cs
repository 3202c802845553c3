using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;

namespace Witness.Plugin.ICD100Protocol
{
    /// <summary>
    /// Identity of the radar a report is about, written as XML attributes.
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer.
        /// </summary>
        public Device()
        {
        }

        /// <summary>
        /// The radar model is matched on the radar's Type; with no match Model is left out.
        /// </summary>
        public Device(IRadar radar, IEnumerable<IRadarModel> radarModels)
        {
            DeviceId = radar.ObjectId;
            Name = radar.Name;
            AssetCode = radar.AssetCode;
            // The cast to int truncates the range, so 149.9 becomes 149.
            Range = (int)radar.Range;

            var radarModel = radarModels == null ? null : radarModels.FirstOrDefault(m => m.RadarId == radar.Type);
            if (radarModel != null)
            {
                Model = radarModel.RadarModelName;
            }

            if (radar.Firmware != null)
            {
                SerialNo = radar.Firmware.SerialNo.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The radar's ObjectId; tracks carry it as their SenderId.
        /// </summary>
        [XmlAttribute]
        public int DeviceId { get; set; }

        /// <summary>
        /// The radar's name.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The code that identifies the radar as an asset.
        /// </summary>
        [XmlAttribute]
        public string AssetCode { get; set; }

        /// <summary>
        /// The radar's range in whole metres.
        /// </summary>
        [XmlAttribute]
        public int Range { get; set; }

        /// <summary>
        /// The radar model name; null, and so not written, when no model matches.
        /// </summary>
        [XmlAttribute]
        public string Model { get; set; }

        /// <summary>
        /// The firmware serial number; null, and so not written, when the radar has no firmware
        /// data.
        /// </summary>
        [XmlAttribute]
        public string SerialNo { get; set; }
    }
}
