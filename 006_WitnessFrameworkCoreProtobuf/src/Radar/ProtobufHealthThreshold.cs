/*
 * Carries one health threshold as a protobuf-net contract: its kind, a min–max range, three
 * allowance counts and the related health reading. The reading is held as a ProtobufHealthInfo in
 * a private field tagged 7. It is exposed through the interface-typed HealthInfo property, which
 * has no tag of its own.
 */
using ProtoBuf;
using Witness.Framework.Core.Protobuf.Health;
using Witness.Framework.Core.Protobuf.Interfaces.Health;
using Witness.Framework.Core.Protobuf.Interfaces.Radar;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Protobuf.Radar
{
    /// <summary>
    /// Wire contract for one health threshold.
    /// </summary>
    [ProtoContract]
    internal class ProtobufHealthThreshold : IProtobufHealthThreshold
    {
        [ProtoMember(7)]
        private ProtobufHealthInfo _healthInfo;

        public ProtobufHealthThreshold()
        {
        }

        public ProtobufHealthThreshold(Witness.Framework.Interfaces.IHealthThreshold threshold)
        {
            ThresholdType = threshold.ThresholdType;
            MinValue = threshold.MinValue;
            MaxValue = threshold.MaxValue;
            WarnAllowance = threshold.WarnAllowance;
            AlarmAllowance = threshold.AlarmAllowance;
            ClearAllowance = threshold.ClearAllowance;
            // The source reading is converted here, with its seven values copied into a new
            // ProtobufHealthInfo.
            _healthInfo = new ProtobufHealthInfo(threshold.HealthInfo);
        }

        /// <summary>
        /// Tags 1 to 6 hold the threshold's own values, and tag 7 is taken by the private reading
        /// field above.
        /// </summary>
        [ProtoMember(1)]
        public HealthType ThresholdType { get; set; }

        [ProtoMember(2)]
        public double MinValue { get; set; }

        [ProtoMember(3)]
        public double MaxValue { get; set; }

        [ProtoMember(4)]
        public int WarnAllowance { get; set; }

        [ProtoMember(5)]
        public int AlarmAllowance { get; set; }

        [ProtoMember(6)]
        public int ClearAllowance { get; set; }

        public IProtobufHealthInfo HealthInfo
        {
            get { return _healthInfo; }
            // The as-cast keeps only ProtobufHealthInfo values; any other implementation is stored
            // as null.
            set { _healthInfo = value as ProtobufHealthInfo; }
        }
    }
}
