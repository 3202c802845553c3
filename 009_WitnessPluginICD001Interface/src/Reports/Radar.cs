/*
 * Describes the radar that reported a track. It holds the radar's object id, name, range, a model
 * name looked up by the radar's type, and the firmware serial number.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    using System.Collections.Generic;
    using System.Linq;

    using Framework.Interfaces;

    public class Radar
    {
        public Radar()
        {
        }

        public Radar(IRadar radar, IEnumerable<IRadarModel> radarModels)
        {
            // The first model whose RadarId equals the radar's Type supplies the name. With no
            // match, Model stays null and is left out of the XML.
            var radarModel = radarModels.FirstOrDefault(m => m.RadarId == radar.Type);

            this.RadarId = radar.ObjectId;
            this.Name = radar.Name;
            this.Range = (int)radar.Range;
            if (radarModel != null)
            {
                this.Model = radarModel.RadarModelName;
            }

            if (radar.Firmware != null)
            {
                // Invariant culture keeps the serial text independent of the host's regional
                // settings.
                this.SerialNo = radar.Firmware.SerialNo.ToString(CultureInfo.InvariantCulture);
            }
        }

        [XmlAttribute]
        public long RadarId { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public int Range { get; set; }

        [XmlAttribute]
        public string Model { get; set; }

        [XmlAttribute]
        public string SerialNo { get; set; }
    }
}
