/*
 * Holds the Piccadilly module's database settings: batching period, saving mode, retention periods
 * for tracks, incidents, count-classify data and files, recording frequencies, radar and section
 * selection, and a list of export definitions. The constructor gives each property a start value.
 * Most elements also carry YAXLib defaults, so a file that lacks them still loads instead of
 * raising an error. Clone returns a shallow copy.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Config.Modules
{
    /// <summary>
    /// The root element is named DbSettings for both YAXLib and XmlSerializer, not after the class
    /// name.
    /// </summary>
    [YAXSerializeAs("DbSettings")]
    [XmlRoot("DbSettings")]
    public class PiccadillyDbSettings : IPiccadillyDbSettings
    {
        /// <summary>
        /// Backing fields for RadarIds and SectionIds. They may hold null, which the getters cover.
        /// </summary>
        private List<int> _radarIds;
        private List<int> _sectionIds;

        /// <summary>
        /// Read from the BatchPeriodMins element. If that element is absent, YAXLib uses 5 instead
        /// of throwing.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 5)]
        [YAXSerializeAs("BatchPeriodMins")]
        public int BatchPeriod { get; set; }

        public DbSavingMode SaveMode { get; set; }

        public int CleanTracksPeriodDays { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 30)]
        public int CleanIncidentsPeriodDays { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 30)]
        public int CleanCountClassifyPeriodDays { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 5)]
        public int DaysToKeepFiles { get; set; }

        /// <summary>
        /// Each export is written as its own Export element. The list holds interface types, so any
        /// IExportConfig implementation can appear in it.
        /// </summary>
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Export")]
        [XmlArrayItem("Export")]
        public List<IExportConfig> Exports { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 50)]
        public int DebrisRecordingFrequency { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 1)]
        public int RecordingFrequency { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool AllRadars { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool AllSections { get; set; }

        /// <summary>
        /// While the backing field is null, the getter returns a new empty list without storing it,
        /// so callers never get null. Items added to that returned list are not kept; to change the
        /// selection, assign a list through the setter.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public List<int> RadarIds { get { return _radarIds ?? new List<int>(); } set { _radarIds = value; } }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public List<int> SectionIds { get { return _sectionIds ?? new List<int>(); } set { _sectionIds = value; } }

        /// <summary>
        /// Gives each property a start value and creates two export definitions, one for incidents
        /// and one for count-classify data, both with AutoExport and ClearExportedData off.
        /// </summary>
        public PiccadillyDbSettings()
        {
            BatchPeriod = 5;
            SaveMode = DbSavingMode.SaveAll;
            CleanTracksPeriodDays = 4;
            CleanIncidentsPeriodDays = 30;
            CleanCountClassifyPeriodDays = 30;
            DaysToKeepFiles = 5;

            Exports = new List<IExportConfig>
            {
                new ExportConfig
                {
                    AutoExport = false,
                    ClearExportedData = false,
                    ExportPath = @"C:\Witness Exports",
                    Name = "Incidents (30 days / no delete)",
                    TemplatePath = "",
                    TimePeriod = 720,
                    Type = ExportType.Incidents
                },
                new ExportConfig
                {
                    AutoExport = false,
                    ClearExportedData = false,
                    ExportPath = @"C:\Witness Exports",
                    Name = "CountClassify (30 days / no delete)",
                    TemplatePath = "",
                    TimePeriod = 720,
                    Type = ExportType.CountClassify
                },
            };
            DebrisRecordingFrequency = 50;
            RecordingFrequency = 1;

            AllRadars = true;
            AllSections = true;
            RadarIds = new List<int>();
            SectionIds = new List<int>();
        }

        /// <summary>
        /// MemberwiseClone copies field values only, so the clone shares the Exports, RadarIds and
        /// SectionIds list objects with this instance, and changes to list contents on one show on
        /// the other.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
