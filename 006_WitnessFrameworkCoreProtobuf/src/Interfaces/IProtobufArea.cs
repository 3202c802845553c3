/*
 * Serialisable named area with an active flag, a position and a list of points; tags 1 to 5 are
 * declared on the interface members themselves.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces;
using ProtoBuf;

namespace Witness.Framework.Core.Protobuf.Interfaces
{
    public interface IProtobufArea : IProtobuf
    {
        [ProtoMember(1)]
        int Id { get; set; }
        [ProtoMember(2)]
        string Name { get; set; }
        [ProtoMember(3)]
        bool Active { get; set; }
        [ProtoMember(4)]
        IProtobufVector Position { get; set; }
        [ProtoMember(5)]
        List<IProtobufVector> Points { get; set; }
    }
}
