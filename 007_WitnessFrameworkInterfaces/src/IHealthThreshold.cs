/*
 * Threshold for one HealthType: min and max values, allowances for warning, alarm and clearing,
 * and a linked IHealthInfo.
 */
using System;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.NetworkData;

namespace Witness.Framework.Interfaces
{
    public interface IHealthThreshold : System.ICloneable
    {
        HealthType ThresholdType { get; set; }
        double MinValue { get; set; }
        double MaxValue { get; set; }
        int WarnAllowance { get; set; }
        int AlarmAllowance { get; set; }
        int ClearAllowance { get; set; }
        /// <summary>
        /// An unqualified IHealthInfo resolves to the type in this namespace before the NetworkData
        /// one brought in by using, so the methods below must name NetworkData.IHealthInfo in full
        /// to take the other type.
        /// </summary>
        IHealthInfo HealthInfo { get; set; }

        void UpdateHealthInfo(NetworkData.IHealthInfo healthInfo);

        void UpdateHealthThreshold(NetworkData.IHealthInfo healthInfo);

        void UpdateHealthInfo(double value, double expected = double.MaxValue);
    }
}
