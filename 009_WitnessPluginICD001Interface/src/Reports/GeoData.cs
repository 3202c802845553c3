/*
 * Latitude and longitude held as preformatted strings so they are written verbatim as XML
 * attributes.
 */
using System.Globalization;
using System.Xml.Serialization;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;

namespace Witness.Plugin.ICD001Interface.Reports
{
    public class GeoData
    {
        [XmlAttribute]
        public string Latitude { get; set; }

        [XmlAttribute]
        public string Longitude { get; set; }

        public GeoData()
        { }

        /// <summary>
        /// Degrees are written with eight decimals and a dot separator whatever the machine's
        /// culture, e.g. 51.5 becomes "51.50000000".
        /// </summary>
        public GeoData(ICoordinates coordinates)
        {
            Latitude = coordinates.GetLatitudeInDegrees().ToString("0.00000000", CultureInfo.InvariantCulture);
            Longitude = coordinates.GetLongitudeInDegrees().ToString("0.00000000", CultureInfo.InvariantCulture);
        }
    }
}
