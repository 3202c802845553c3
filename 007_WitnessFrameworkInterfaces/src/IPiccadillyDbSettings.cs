using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Database save, backup and cleanup settings that are kept in the global config.
    /// </summary>
    public interface IPiccadillyDbSettings : ICloneable
    {
        /// <summary>
        /// Seconds between backups of the database
        /// </summary>
        int BatchPeriod { get; set; }

        /// <summary>
        /// The preferred save mode. Default to save all
        /// </summary>
        DbSavingMode SaveMode { get; set; }

        /// <summary>
        /// Number of days to keep track records
        /// </summary>
        int CleanTracksPeriodDays { get; set; }

        /// <summary>
        /// Days to keep incidents (alarms and events)
        /// </summary>
        int CleanIncidentsPeriodDays { get; set; }

        /// <summary>
        /// Days to keep count/classify (event logs)
        /// </summary>
        int CleanCountClassifyPeriodDays { get; set; }

        /// <summary>
        /// Number of days to keep files
        /// </summary>
        int DaysToKeepFiles { get; set; }

        /// <summary>
        /// List of export files that are set for exporting
        /// </summary>
        List<IExportConfig> Exports { get; set; }

        /// <summary>
        /// Recording rate for debris tracks; kept apart from RecordingFrequency for other tracks.
        /// </summary>
        int DebrisRecordingFrequency { get; set; }
        /// <summary>
        /// Recording rate for normal tracks.
        /// </summary>
        int RecordingFrequency { get; set; }

        /// <summary>
        /// When true every radar is recorded and RadarIds is not consulted.
        /// </summary>
        bool AllRadars { get; set; }

        /// <summary>
        /// When true every section is recorded and SectionIds is not consulted.
        /// </summary>
        bool AllSections { get; set; }

        /// <summary>
        /// Radars to record when AllRadars is false.
        /// </summary>
        List<int> RadarIds { get; set; }

        /// <summary>
        /// Sections to record when AllSections is false.
        /// </summary>
        List<int> SectionIds { get; set; }
    }
}
