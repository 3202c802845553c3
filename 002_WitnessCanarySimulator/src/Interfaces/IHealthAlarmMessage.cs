using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Interfaces
{
    /// <summary>
    /// Alarm about the health of a module rather than about a target, adding what failed and where.
    /// </summary>
    public interface IHealthAlarmMessage:IAlarmMessage
    {
        /// <summary>
        /// Gets or sets the type of the health.
        /// </summary>
        /// <value>
        /// The type of the health.
        /// </value>
        HealthType HealthType { get; set; }

        /// <summary>
        /// Gets or sets the health source.
        /// </summary>
        /// <value>
        /// The health source.
        /// </value>
        ModuleInfoType HealthSource { get; set; }
    }
}
