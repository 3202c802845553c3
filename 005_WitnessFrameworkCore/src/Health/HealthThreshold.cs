using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Core.Health
{
    /// <summary>
    /// <see cref="IHealthThreshold"/>
    /// </summary>
    [DataContract]
    public class HealthThreshold : IHealthThreshold, ICloneable
    {
        /// <summary>
        /// Counts breaches: raised by each out-of-range reading until it passes AlarmAllowance,
        /// lowered by one per in-range reading. It never goes below 0 or above AlarmAllowance + 1.
        /// </summary>
        private int _breachCount;
        
        /// <summary>
        /// <see cref="IHealthThreshold.HealthInfo"/>
        /// </summary>
        [YAXDontSerialize]
        [DataMember]
        public IHealthInfo HealthInfo { get; set; }

        /// <summary>
        /// <see cref="IHealthThreshold.ThresholdType"/>
        /// </summary>
        [DataMember]
        [YAXAttributeForClass]
        public HealthType ThresholdType { get; set; }

        /// <summary>
        /// <see cref="IHealthThreshold.MinValue"/>
        /// </summary>
        [DataMember]
        [YAXAttributeForClass]
        public double MinValue { get; set; }

        /// <summary>
        /// <see cref="IHealthThreshold.MaxValue"/>
        /// </summary>
        [DataMember]
        [YAXAttributeForClass]
        public double MaxValue { get; set; }

        /// <summary>
        /// <see cref="IHealthThreshold.WarnAllowance"/>
        /// </summary>
        [DataMember]
        [YAXAttributeForClass]
        public int WarnAllowance { get; set; }

        /// <summary>
        /// <see cref="IHealthThreshold.AlarmAllowance"/>
        /// </summary>
        [DataMember]
        [YAXAttributeForClass]
        public int AlarmAllowance { get; set; }

        /// <summary>
        /// <see cref="IHealthThreshold.ClearAllowance"/>
        /// </summary>
        [DataMember]
        [YAXAttributeForClass]
        public int ClearAllowance { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HealthThreshold"/> class.
        /// </summary>
        public HealthThreshold()
        {
            // ThresholdType is still its default here, so this HealthInfo carries the default
            // HealthType.
            HealthInfo = new HealthInfo(ThresholdType, HealthStatus.Healthy);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HealthThreshold"/> class.
        /// </summary>
        /// <param name="type">The type of threshold and thus the type of information.</param>
        /// <param name="minValue">the minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="warnAllowance">The allowance of warning times before a warning is thrown.</param>
        /// <param name="alarmAllowance">The allowance of warning times before an alarm is thrown.</param>
        /// <param name="clearAllowance">The allowance of ok times before it clears the warnings.</param>
        public HealthThreshold(HealthType type, double minValue, double maxValue, int warnAllowance, int alarmAllowance, int clearAllowance)
        {
            ThresholdType = type;
            MinValue = minValue;
            MaxValue = maxValue;
            WarnAllowance = warnAllowance;
            AlarmAllowance = alarmAllowance;
            ClearAllowance = clearAllowance;
            _breachCount = 0;

            HealthInfo = new HealthInfo(ThresholdType, HealthStatus.Healthy);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HealthThreshold"/> class.
        /// </summary>
        /// <param name="healthThresholds">Health thresholds in protobuf format.</param>
        public HealthThreshold(Protobuf.Interfaces.Radar.IProtobufHealthThreshold healthThresholds)
        {
            ThresholdType = healthThresholds.ThresholdType;
            MinValue = healthThresholds.MinValue;
            MaxValue = healthThresholds.MaxValue;
            WarnAllowance = healthThresholds.WarnAllowance;
            AlarmAllowance = healthThresholds.AlarmAllowance;
            ClearAllowance = healthThresholds.ClearAllowance;
            _breachCount = 0;

            // Status comes from the message, but the breach count restarts at 0.
            HealthInfo = new HealthInfo(healthThresholds.HealthInfo);
        }

        /// <summary>
        /// Updates the health info for this threshold (i.e. The Current Health Info)
        /// </summary>
        /// <param name="healthInfo">The health info containing the data to update with.</param>
        public void UpdateHealthInfo(Interfaces.NetworkData.IHealthInfo healthInfo)
        {
            if (HealthInfo == null)
            {
                HealthInfo = new HealthInfo(ThresholdType, HealthStatus.Healthy, healthInfo.Value, 0);
            }

            HealthInfo.Value = healthInfo.Value;
            HealthInfo.Max = healthInfo.MaxValue;
            HealthInfo.Min = healthInfo.MinValue;
            HealthInfo.Delta = healthInfo.Delta;

            // Must be computed before HealthStatus is overwritten below.
            HealthInfo.Changed = (HealthInfo.HealthStatus != healthInfo.Status);

            HealthInfo.HealthStatus = healthInfo.Status;
        }

        /// <summary>
        /// Updates the health threshold for this threshold (i.e. The Expected Health Info)
        /// </summary>
        /// <param name="healthInfo">The health threshold containing the data to update with.</param>
        public void UpdateHealthThreshold(Interfaces.NetworkData.IHealthInfo healthInfo)
        {
            // Current values are copied first. The limits and allowances from the message then
            // replace the configured ones.
            UpdateHealthInfo(healthInfo);

            MinValue = healthInfo.MinValue;
            MaxValue = healthInfo.MaxValue;
            WarnAllowance = (int)healthInfo.WarnAllowance;
            AlarmAllowance = (int)healthInfo.AlarmAllowance;
            ClearAllowance = (int)healthInfo.ClearAllowance;
        }

        /// <summary>
        /// <see cref="IHealthThreshold.UpdateHealthInfo"/>
        /// </summary>
        public void UpdateHealthInfo(double value, double expected)
        {
            if (HealthInfo == null)
            {
                HealthInfo = new HealthInfo(ThresholdType, HealthStatus.Healthy, value, 0);
            }

            HealthInfo.Value = value;
                    
            // With a real expected value, MinValue and MaxValue are tolerances below and above it:
            // expected 50, MinValue 5, MaxValue 10 gives 45 to 60.
            var expectedMin = expected - MinValue;
            var expectedMax = expected + MaxValue;

            //Exceptional case where there is no Nominal value.  Simply use the min/max values as the expected range.
            if (Math.Abs(expected - double.MaxValue) < double.Epsilon)
            {
                expectedMin = MinValue;
                expectedMax = MaxValue;
            }

            HealthInfo.Min = expectedMin;
            HealthInfo.Max = expectedMax;

            var thrown = false;
            // Delta is written only for out-of-range readings. An in-range reading keeps the
            // previous Delta.
            if (value < expectedMin)
            {
                HealthInfo.Delta = value - expectedMin;
                // thrown is true only for a reading that raised the count, so status escalates
                // only on such a reading.
                if (_breachCount <= AlarmAllowance)
                {
                    _breachCount++;
                    thrown = true;
                }
            }
            else if (value > expectedMax)
            {
                HealthInfo.Delta = value - expectedMax;
                if (_breachCount <= AlarmAllowance)
                {
                    _breachCount++;
                    thrown = true;
                }
            }
            else if (_breachCount > 0)
            {
                _breachCount--;
            }

            // Example with WarnAllowance 2, AlarmAllowance 5, ClearAllowance 1: the 3rd and 4th
            // breaches give Warning, the 5th leaves the status as it was, and the 6th gives
            // Critical. Later breaches leave the count at 6, and in-range readings must bring it
            // down to 1 before Nominal returns.
            if (_breachCount > AlarmAllowance)
            {
                if (thrown)
                {
                    HealthInfo.Changed = (HealthInfo.HealthStatus != HealthStatus.Unhealthy);

                    HealthInfo.HealthStatus = HealthStatus.Unhealthy;
                    return;
                }
            }
            // Strict upper bound: a count equal to AlarmAllowance sets neither Warning nor
            // Critical.
            if (_breachCount > WarnAllowance && _breachCount < AlarmAllowance)
            {
                if (thrown)
                {
                    HealthInfo.Changed = (HealthInfo.HealthStatus != HealthStatus.Warning);

                    HealthInfo.HealthStatus = HealthStatus.Warning;
                    return;
                }
            }
            // Also reached after a breach that did not escalate. With a count above ClearAllowance
            // the status is left unchanged.
            if (_breachCount <= ClearAllowance)
            {
                HealthInfo.Changed = (HealthInfo.HealthStatus != HealthStatus.Healthy);

                HealthInfo.HealthStatus = HealthStatus.Healthy;
            }
        }

        /// <summary>
        /// <see cref="ICloneable"/>
        /// </summary>
        public object Clone()
        {
            // The clone keeps the limits and the current breach count, but starts with a fresh
            // Nominal HealthInfo instead of sharing the original's.
            var newClone = (IHealthThreshold)MemberwiseClone();
            newClone.HealthInfo = new HealthInfo(ThresholdType, HealthStatus.Healthy);
            return newClone;
        }
    }
}
