using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Interfaces
{
    /// <summary>
    /// Defines a IHighwayAlarmMessageViewModel interface
    /// </summary>
    public interface IHighwayAlarmMessageViewModel:IHighwayAlarmMessage
    {
        /// <summary>
        /// Gets or sets the classification.
        /// </summary>
        /// <value>
        /// The classification.
        /// </value>
        ClassificationTypes Classification { get; set; }
        /// <summary>
        /// Gets a value indicating whether this IHighwayAlarmMessageViewModel is not person.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is not person; otherwise, <c>false</c>.
        /// </value>
        bool IsNotPerson { get; }
        /// <summary>
        /// Sends the alarm.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if sent, <c>false</c> if not.
        /// </returns>
        bool SendAlarm();
    }
}
