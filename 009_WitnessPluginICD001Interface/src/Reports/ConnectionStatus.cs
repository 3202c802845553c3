/*
 * Connection health levels, numbered upward from Offline to Online.
 */
namespace Witness.Plugin.ICD001Interface.Reports
{
    public enum ConnectionStatus
    {
        Offline,
        
        Warning,
        
        Online,
    }
}
