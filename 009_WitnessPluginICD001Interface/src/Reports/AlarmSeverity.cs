/*
 * Alarm severities, running from Threat at zero down to Unknown at three.
 */
namespace Witness.Plugin.ICD001Interface.Reports
{
    public enum AlarmSeverity
    {
        Threat,

        Warning,

        Friend,

        Unknown
    }
}
