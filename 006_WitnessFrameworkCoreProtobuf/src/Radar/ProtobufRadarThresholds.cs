/*
 * Carries a radar's six health thresholds in a protobuf-net contract. The converting constructor
 * wraps each threshold of an IRadarHealthThresholds in its own ProtobufHealthThreshold. The
 * serializer works on the private fields, while callers reach the same objects through
 * interface-typed properties, so both views share one set of instances.
 */
using Witness.Framework.Core.Protobuf.Interfaces.Radar;
using Witness.Framework.Interfaces;
using ProtoBuf;

namespace Witness.Framework.Core.Protobuf.Radar{
    [ProtoContract]
    internal class ProtobufRadarThresholds : IProtobufRadarThresholds
    {
        /// <summary>
        /// Tags 1 to 6 sit on the concrete-typed fields rather than on the properties, so
        /// protobuf-net knows which class to build for each member. Changing a tag stops data
        /// already written from being read back correctly.
        /// </summary>
        [ProtoMember(1)]
        private ProtobufHealthThreshold _temperatureThreshold;
        [ProtoMember(2)]
        private ProtobufHealthThreshold _rotationThreshold;
        [ProtoMember(3)]
        private ProtobufHealthThreshold _pktRateThreshold;
        [ProtoMember(4)]
        private ProtobufHealthThreshold _pingThreshold;
        [ProtoMember(5)]
        private ProtobufHealthThreshold _selfTestDriftGroup1;
        [ProtoMember(6)]
        private ProtobufHealthThreshold _selfTestDriftGroup2;

        /// <summary>
        /// Lets protobuf-net create an empty instance before it fills the fields; all six stay null
        /// until set.
        /// </summary>
        public ProtobufRadarThresholds() { }

        /// <summary>
        /// Each member gets a freshly built ProtobufHealthThreshold. A null thresholds argument
        /// throws NullReferenceException on the first assignment.
        /// </summary>
        public ProtobufRadarThresholds(IRadarHealthThresholds thresholds)
        {
            _temperatureThreshold = new ProtobufHealthThreshold(thresholds.TemperatureThreshold);
            _rotationThreshold = new ProtobufHealthThreshold(thresholds.RotationThreshold);
            _pktRateThreshold = new ProtobufHealthThreshold(thresholds.PktRateThreshold);
            _pingThreshold = new ProtobufHealthThreshold(thresholds.PingThreshold);
            _selfTestDriftGroup1 = new ProtobufHealthThreshold(thresholds.SelfTestDriftGroup1);
            _selfTestDriftGroup2 = new ProtobufHealthThreshold(thresholds.SelfTestDriftGroup2);
        }

        #region IProtobufRadarThresholds Members

        public IProtobufHealthThreshold TemperatureThreshold
        {
            get { return _temperatureThreshold; }
            // The as cast keeps only ProtobufHealthThreshold instances: passing any other
            // IProtobufHealthThreshold stores null, and protobuf-net then leaves tag 1 out of the
            // message. The other five setters behave the same way.
            set { _temperatureThreshold = value as ProtobufHealthThreshold; }
        }

        public IProtobufHealthThreshold RotationThreshold
        {
            get { return _rotationThreshold; }
            set { _rotationThreshold = value as ProtobufHealthThreshold; }
        }

        public IProtobufHealthThreshold PktRateThreshold
        {
            get { return _pktRateThreshold; }
            set { _pktRateThreshold = value as ProtobufHealthThreshold; }
        }

        public IProtobufHealthThreshold PingThreshold
        {
            get { return _pingThreshold; }
            set { _pingThreshold = value as ProtobufHealthThreshold; }
        }

        public IProtobufHealthThreshold SelfTestDriftGroup1
        {
            get { return _selfTestDriftGroup1; }
            set { _selfTestDriftGroup1 = value as ProtobufHealthThreshold; }
        }

        public IProtobufHealthThreshold SelfTestDriftGroup2
        {
            get { return _selfTestDriftGroup2; }
            set { _selfTestDriftGroup2 = value as ProtobufHealthThreshold; }
        }

        #endregion

    }
}
