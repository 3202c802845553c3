using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Data
{
    /// <summary>
    /// The starting values of the default alarm dialog: a fence-rule alarm (rule 1) of the first
    /// default radar. The description is left empty for the operator to give.
    /// </summary>
    public class AlarmMessage : IAlarmMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmMessage"/> class.
        /// </summary>
        public AlarmMessage()
        {
            Category = AlarmSourceType.FenceRule;
            Description = string.Empty;
            Severity = ThreatTypes.Threat;
            Priority = AlarmPriority.High;
            RuleId = 1;
            AlarmType = AlarmType.Alarm;
            RelayId = 0;
            SensorId = 1;
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        public AlarmSourceType Category { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        public ThreatTypes Severity { get; set; }

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        public AlarmPriority Priority { get; set; }

        /// <summary>
        /// Gets or sets the rule identifier.
        /// </summary>
        public int RuleId { get; set; }

        /// <summary>
        /// Gets or sets the alarm type.
        /// </summary>
        public AlarmType AlarmType { get; set; }

        /// <summary>
        /// Gets or sets the relay identifier.
        /// </summary>
        public int RelayId { get; set; }

        /// <summary>
        /// Gets or sets the sensor (radar ObjectId).
        /// </summary>
        public int SensorId { get; set; }
    }
}
