/*
 * Holds health thresholds and exposes health readings. Updates name a HealthType and give either a
 * plain value, with expected defaulting to double.MaxValue, or a NetworkData.IHealthInfo, which is
 * a separate type from the IHealthInfo returned here.
 */
using System.Collections.Generic;

namespace Witness.Framework.Interfaces
{
    public interface IHealthInfoHelper
    {
        IEnumerable<IHealthInfo> HealthInfos { get; }
        void AddHealthThreshold(IHealthThreshold healthThreshold);
        void UpdateHealthInfo(Enums.HealthType healthType, double value, double expected = double.MaxValue);
        void UpdateHealthInfo(Enums.HealthType healthType, NetworkData.IHealthInfo healthInfo);
        void UpdateHealthThreshold(Enums.HealthType healthType, NetworkData.IHealthInfo healthInfo);
    }
}
