/*
 * Alarm type codes, numbered zero to three in declaration order.
 */
namespace Witness.Plugin.ICD001Interface.Reports
{
    public enum ICD001AlarmType
    {
        None,
        Follow,
        Alarm,
        AlarmAndFollow
    }
}
