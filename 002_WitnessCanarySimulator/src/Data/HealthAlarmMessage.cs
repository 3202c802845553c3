using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Data
{
    /// <summary>
    /// The starting values of the health alarm dialog: a system-health warning about the
    /// temperature of the first default radar.
    /// </summary>
    public class HealthAlarmMessage : AlarmMessage, IHealthAlarmMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HealthAlarmMessage"/> class.
        /// </summary>
        public HealthAlarmMessage()
        {
            Category = AlarmSourceType.SystemHealth;
            Severity = ThreatTypes.Warning;
            Priority = AlarmPriority.Medium;
            RuleId = 0;
            AlarmType = AlarmType.None;
            HealthSource = ModuleInfoType.Radar;
            HealthType = HealthType.Temperature;
        }

        /// <summary>
        /// Gets or sets the type of the health.
        /// </summary>
        public HealthType HealthType { get; set; }

        /// <summary>
        /// Gets or sets the health source.
        /// </summary>
        public ModuleInfoType HealthSource { get; set; }
    }
}
