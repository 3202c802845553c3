/*
 * Carries one health reading as a protobuf-net contract. The IHealthInfo constructor copies all
 * seven values field by field, and the parameterless constructor lets the deserializer create an
 * empty instance and fill it through the setters. ProtobufModuleInfo and ProtobufHealthThreshold
 * both embed it.
 */
using ProtoBuf;
using Witness.Framework.Core.Protobuf.Interfaces.Health;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Protobuf.Health
{
    [ProtoContract]
    public class ProtobufHealthInfo : IProtobufHealthInfo
    {
        #region Constructors

        public ProtobufHealthInfo()
        {
        }

        public ProtobufHealthInfo(IHealthInfo healthInfo)
        {
            HealthType = healthInfo.HealthType;
            HealthStatus = healthInfo.HealthStatus;
            Value = healthInfo.Value;
            Delta = healthInfo.Delta;
            Changed = healthInfo.Changed;
            Max = healthInfo.Max;
            Min = healthInfo.Min;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// ProtoMember numbers 1 to 7 are the wire field tags. Existing serialized data is matched
        /// by tag, so a tag must not be changed or reused.
        /// </summary>
        [ProtoMember(1)]
        public HealthType HealthType { get; set; }

        [ProtoMember(2)]
        public HealthStatus HealthStatus { get; set; }

        [ProtoMember(3)]
        public double Value { get; set; }

        [ProtoMember(4)]
        public double Delta { get; set; }

        [ProtoMember(5)]
        public bool Changed { get; set; }

        [ProtoMember(6)]
        public double Max { get; set; }

        [ProtoMember(7)]
        public double Min { get; set; }

        #endregion Properties
    }
}
