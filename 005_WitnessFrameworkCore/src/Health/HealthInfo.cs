using System;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Health
{
    /// <summary>
    /// A class describing the health of a thing
    /// </summary>
    public class HealthInfo : IHealthInfo, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HealthInfo"/> class.
        /// </summary>
        public HealthInfo()
        {
            // HealthType keeps its enum default. Numeric fields start at 0 and flags at false.
            HealthStatus = HealthStatus.Unknown;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HealthInfo"/> class.
        /// </summary>
        /// <param name="healthType">The <see cref="HealthType"/> to which this Health info refers.</param>
        /// <param name="status">The current <see cref="HealthStatus"/>.</param>
        public HealthInfo(HealthType healthType, HealthStatus status)
        {
            // Value, Delta, Min and Max start at 0.
            HealthType = healthType;
            HealthStatus = status;
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="HealthInfo"/> class.
        /// </summary>
        /// <param name="healthType">The <see cref="HealthType"/> to which this Health info refers.</param>
        /// <param name="status">The current <see cref="HealthStatus"/>.</param>
        /// <param name="value">The current value of this Health item.</param>
        /// <param name="delta">The distance between the last reading's value and the expected value</param>
        public HealthInfo(HealthType healthType, HealthStatus status, double value, double delta = 0)
			: this(healthType, status)
        {
            Value = value;
            Delta = delta;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HealthInfo"/> class.
        /// </summary>
        /// <param name="healthInfo">Health information encapsulated in a protobuf object.</param>
        public HealthInfo(Protobuf.Interfaces.Health.IProtobufHealthInfo healthInfo)
        {
            // Copies every value the protobuf object carries. The two allowance-breached flags are
            // not carried and stay false. healthInfo must not be null.
            HealthType = healthInfo.HealthType;
            HealthStatus = healthInfo.HealthStatus;
            Value = healthInfo.Value;
            Delta = healthInfo.Delta;
            Changed = healthInfo.Changed;
            Max = healthInfo.Max;
            Min = healthInfo.Min;
        }

        /// <summary>
        /// The type of thing for which the health info refers to.
        /// </summary>
        public HealthType HealthType { get; set; }

        /// <summary>
        /// The current status of this health item
        /// </summary>
        public HealthStatus HealthStatus { get; set; }

        /// <summary>
        /// The value of this health item (in HealthType units)
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Gets or sets the difference between the current value and the expected value
        /// at the last reading.
        /// </summary>
        public double Delta { get; set; }

        /// <summary>
        /// Set by HealthThreshold when it writes a status: true when the new status differs from
        /// the previous one.
        /// </summary>
        public bool Changed { get; set; }

        /// <summary>
        /// Gets or Sets the maximum value permitted for this item.
        /// </summary>
        public double Max { get; set; }

        /// <summary>
        /// Gets or Sets the minimum value permitted for this item.
        /// </summary>
        public double Min { get; set; }

        /// <summary>
        /// Gets or Sets a value indicating whether the warning allowance is breached.
        /// </summary>
        public bool WarningAllowanceBreached { get; set; }

        /// <summary>
        /// Gets or Sets a value indicating whether the alarm allowance is breached
        /// </summary>
        public bool AlarmAllowanceBreached { get; set; }

        /// <summary>
        /// <see cref="ICloneable"/>
        /// </summary>
        public object Clone()
        {
            // Every property is a value type, so the shallow copy shares no state with the
            // original.
            return MemberwiseClone();
        }
    }
}
