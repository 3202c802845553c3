/*
 * Groups six radar health thresholds: temperature, rotation, packet rate, ping time and two
 * self-test drift groups. The parameterless constructor fills each threshold with fixed defaults,
 * and the second constructor builds each one from the matching member of a protobuf message. Clone
 * deep-copies each threshold that is set and keeps null ones null. As a data contract, the whole
 * set can be serialised together.
 */
using System.Runtime.Serialization;
using Witness.Framework.Core.Health;
using Witness.Framework.Core.Protobuf.Interfaces.Radar;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    #region RadarHealthThresholds

    [DataContract]
    public class RadarHealthThresholds : IRadarHealthThresholds, System.ICloneable
    {
        #region Properties

        [DataMember] public IHealthThreshold TemperatureThreshold { get; set; }

        [DataMember] public IHealthThreshold RotationThreshold { get; set; }

        [DataMember] public IHealthThreshold PktRateThreshold { get; set; }

        [DataMember] public IHealthThreshold PingThreshold { get; set; }

        [DataMember] public IHealthThreshold SelfTestDriftGroup1 { get; set; }

        [DataMember] public IHealthThreshold SelfTestDriftGroup2 { get; set; }

        #endregion

        #region Constructor

        public RadarHealthThresholds()
        {
            // Each default passes the health type and five numbers; the last three, 12, 20 and 1,
            // are the same for all six, and only the first two differ.
            TemperatureThreshold = new HealthThreshold(HealthType.Temperature, -30, 70, 12, 20, 1);
            RotationThreshold = new HealthThreshold(HealthType.Rotation, 0.3, 0.3, 12, 20, 1);
            PktRateThreshold = new HealthThreshold(HealthType.PacketRate, 30, 30, 12, 20, 1);
            PingThreshold = new HealthThreshold(HealthType.PingTime, 0, 30, 12, 20, 1);
            SelfTestDriftGroup1 = new HealthThreshold(HealthType.SelfTestGroup1, -5, 5, 12, 20, 1);
            SelfTestDriftGroup2 = new HealthThreshold(HealthType.SelfTestGroup2, -5, 5, 12, 20, 1);
        }

        /// <summary>
        /// A null thresholds argument throws NullReferenceException on the first read, before any
        /// member is assigned.
        /// </summary>
        public RadarHealthThresholds(IProtobufRadarThresholds thresholds)
        {
            TemperatureThreshold = new HealthThreshold(thresholds.TemperatureThreshold);
            RotationThreshold = new HealthThreshold(thresholds.RotationThreshold);
            PktRateThreshold = new HealthThreshold(thresholds.PktRateThreshold);
            PingThreshold = new HealthThreshold(thresholds.PingThreshold);
            SelfTestDriftGroup1 = new HealthThreshold(thresholds.SelfTestDriftGroup1);
            SelfTestDriftGroup2 = new HealthThreshold(thresholds.SelfTestDriftGroup2);
        }

        #endregion

        public object Clone()
        {
            // The object initializer runs the parameterless constructor first, then replaces all
            // six defaults, so a null threshold in the source is null in the copy and not reset to
            // a default. Each cast requires Clone to return a HealthThreshold.
            return new RadarHealthThresholds
            {
                TemperatureThreshold = TemperatureThreshold == null ? null : (HealthThreshold)TemperatureThreshold.Clone(),
                RotationThreshold = RotationThreshold == null ? null : (HealthThreshold)RotationThreshold.Clone(),
                PktRateThreshold = PktRateThreshold == null ? null : (HealthThreshold)PktRateThreshold.Clone(),
                PingThreshold = PingThreshold == null ? null : (HealthThreshold)PingThreshold.Clone(),
                SelfTestDriftGroup1 = SelfTestDriftGroup1 == null ? null : (HealthThreshold)SelfTestDriftGroup1.Clone(),
                SelfTestDriftGroup2 = SelfTestDriftGroup2 == null ? null : (HealthThreshold)SelfTestDriftGroup2.Clone()
            };
        }
    }

    #endregion
}
