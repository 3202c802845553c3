/*
 * Two-dimensional point whose X and Y travel as protobuf fields 1 and 2.
 */
using Witness.Framework.Interfaces;
using ProtoBuf;

namespace Witness.Framework.Core.Protobuf.Interfaces
{
	public interface IProtobufVector : IProtobuf
    {
        [ProtoMember(1)]
        double X { get; set; }
        [ProtoMember(2)]
        double Y { get; set; }
	}
}
