/*
 * Settings for one data export: its type, whether it runs automatically, the time period, output
 * and template paths, and a name. Equality and display both rest on Name alone.
 */
using System;
using System.Xml.Serialization;
using YAXLib;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Config.Modules
{
    public class ExportConfig : IExportConfig
    {
        [YAXAttributeForClass]
        [XmlAttribute]
        public ExportType Type { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public bool AutoExport { get; set; }

        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        [XmlAttribute]
        public bool ClearExportedData { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int TimePeriod { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public string ExportPath { get; set; }

        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        [XmlAttribute]
        public string TemplatePath { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = "")]
        public string Name { get; set; }

        /// <summary>
        /// Two configs with the same Name count as equal even if every path and setting differs. A
        /// null argument throws NullReferenceException when its Name is read.
        /// </summary>
        public bool Equals(IExportConfig other)
        {
            return (Name == other.Name);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
