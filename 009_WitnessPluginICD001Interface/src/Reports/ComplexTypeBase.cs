/*
 * Base for report elements that carry a Reported attribute, stamped with local time when the
 * object is constructed.
 */
using System;
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    public class ComplexTypeBase
    {
        public ComplexTypeBase()
        {
            Reported = DateTime.UtcNow.ToLocalTime();
        }

        [XmlAttribute]
        public DateTime Reported { get; set; }
    }
}
