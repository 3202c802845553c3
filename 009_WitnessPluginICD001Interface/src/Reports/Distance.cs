/*
 * Wraps one integer distance from the origin so that it serialises as an attribute on its own
 * Distance element.
 */
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    public class Distance
    {
        public Distance()
        { }

        public Distance(int distanceFromOrigin)
        {
            DistanceFromOrigin = distanceFromOrigin;
        }

        [XmlAttribute]
        public int DistanceFromOrigin { get; set; }
    }
}
