using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.NetworkData
{
    /// <summary>
    /// A health reading as it arrives over the network, with its limits and allowances.
    /// </summary>
    public interface IHealthInfo
    {
        double Value { get; }

        double Delta { get; }

        HealthStatus Status { get; }

        double MinValue { get; }

        double MaxValue { get; }

        double AlarmAllowance { get; }

        double WarnAllowance { get; }

        double ClearAllowance { get; }
    }
}
