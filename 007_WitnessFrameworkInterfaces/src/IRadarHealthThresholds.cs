/*
 * Groups a radar's cloneable health thresholds for temperature, rotation, packet rate, ping and
 * two self-test drift groups; IRadar holds one as HealthThresholds.
 */
namespace Witness.Framework.Interfaces
{
    using System;

    public interface IRadarHealthThresholds : ICloneable
    {
        IHealthThreshold TemperatureThreshold { get; set; }

        IHealthThreshold RotationThreshold { get; set; }
        
        IHealthThreshold PktRateThreshold { get; set; }

        IHealthThreshold PingThreshold { get; set; }

        IHealthThreshold SelfTestDriftGroup1 { get; set; }
        IHealthThreshold SelfTestDriftGroup2 { get; set; }
    }
}
