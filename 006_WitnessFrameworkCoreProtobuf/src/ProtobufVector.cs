/*
 * Carries a 2D point as a protobuf-net contract. The Vector3 constructor copies X and Y only, so
 * any Z component is not carried.
 */
using ProtoBuf;
using Witness.Framework.Core.Protobuf.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Core.Protobuf
{
    [ProtoContract]
    public class ProtobufVector : IProtobufVector
    {
        public ProtobufVector()
        {
        }

        public ProtobufVector(Vector3 vector)
        {
            X = vector.X;
            Y = vector.Y;
        }

        [ProtoMember(1)]
        public double X { get; set; }

        [ProtoMember(2)]
        public double Y { get; set; }
    }
}
