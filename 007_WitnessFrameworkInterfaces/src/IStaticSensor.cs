using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// StaticSensor
    /// </summary>
    public interface IStaticSensor : IPositioned, IWitnessObject, IAuditable, IObjectBase, IUIProperties, ICloneable, IEquatable<IStaticSensor>
    {
        /// <summary>
        /// Gets or sets the input id.
        /// </summary>
        /// <value>The input id.</value>
        int InputId { get; set; }

        /// <summary>
        /// Gets or sets the type of the sensor.
        /// </summary>
        /// <value>The type of the sensor.</value>
        StaticSensorType SensorType { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        bool SensorState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [alarm active].
        /// </summary>
        /// <value><c>true</c> if [alarm active]; otherwise, <c>false</c>.</value>
        bool AlarmActive { get; set; }

        /// <summary>
        /// Gets or sets the last state change.
        /// </summary>
        /// <value>The last state change.</value>
        DateTime LastStateChange { get; set; }

        /// <summary>
        /// Gets or sets the active count down.
        /// </summary>
        /// <value>The active count down.</value>
        int ActiveCountDown { get; set; }

        /// <summary>
        /// Gets or sets the status last set.
        /// </summary>
        /// <value>The status last set.</value>
        DateTime StatusLastSet { get; set; }

        /// <summary>
        /// Gets or sets the break count.
        /// </summary>
        /// <value>The break count.</value>
        Dictionary<int, IBreakCountData> BreakCount { get; set; }

        /// <summary>
        /// Severity raised when this sensor triggers an alarm.
        /// </summary>
        ThreatTypes Severity { get; set; }
    }
}
