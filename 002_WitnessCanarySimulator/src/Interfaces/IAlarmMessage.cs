/*
 * Declares the settable fields an alarm message carries, classifying it by source category,
 * severity, priority and type, and tying it to a rule, relay and sensor.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Interfaces
{
    public interface IAlarmMessage
    {
        AlarmSourceType Category { get; set; }
        string Description { get; set; }
        ThreatTypes Severity { get; set; }
        AlarmPriority Priority { get; set; }
        int RuleId { get; set; }
        AlarmType AlarmType { get; set; }
        int RelayId { get; set; }
        int SensorId { get; set; }
    }
}
