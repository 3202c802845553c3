/*
 * Export settings: type, name, export and template paths, an auto-export flag, a time period, and
 * whether to clear exported data. Equality between configs is left to each implementation through
 * IEquatable.
 */
using System;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    public interface IExportConfig : IEquatable<IExportConfig>
    {
        ExportType Type { get; set; }

        bool AutoExport { get; set; }

        bool ClearExportedData { get; set; }

        int TimePeriod { get; set; }

        string ExportPath { get; set; }

        string TemplatePath { get; set; }

        string Name { get; set; }
    }
}
