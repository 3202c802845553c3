/*
 * Threat levels ascend from Unknown to Threat, the reverse of AlarmSeverity's order.
 */
namespace Witness.Plugin.ICD001Interface.Reports
{
    public enum ThreatLevel
    {
        Unknown,
        
        Friend,
        
        Warning,
        
        Threat
    }
}
