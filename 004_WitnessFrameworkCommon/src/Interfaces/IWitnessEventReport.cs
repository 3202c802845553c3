/*
 * Defines a report with severity and category enums plus the source name and message text; every
 * property is settable, so a report can be filled in after construction.
 */
namespace Witness.Framework.Common.Interfaces
{
    /// <summary>
    /// Information and General are both 0, so unset fields read as those values.
    /// </summary>
    public enum WitnessEventReportSeverity
    {
        Information,
        Warning,
        Error
    }

    public enum WitnessEventReportType
    {
        General,
        Communication,
        File,
        Initialisation,
        Termination,
        Configuration
    }

    public interface IWitnessEventReport
    {
        WitnessEventReportType EventType { get; set; }
        WitnessEventReportSeverity SeverityType { get; set; }
        string SourceName { get; set; }
        string Message { get; set; }
    }

}
