/*
 * Three alarm states, valued zero to two in declaration order.
 */
namespace Witness.Plugin.ICD001Interface.Reports
{
    public enum AlarmState
    {
        AlarmOn,

        AlarmOff,

        Dismissed
    }
}
