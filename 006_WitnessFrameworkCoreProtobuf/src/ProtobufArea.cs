/*
 * Turns an IArea into a protobuf-net contract holding an id, a name, an active flag, a position
 * and a list of outline points, each point converted to a ProtobufVector. The interface-typed
 * Position and Points properties are views over two private fields. Those fields, tagged 4 and 5,
 * are what gets serialized.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Witness.Framework.Core.Protobuf.Interfaces;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Protobuf
{
    [ProtoContract]
    public class ProtobufArea : IProtobufArea
    {
        [ProtoMember(4)]
        private ProtobufVector _position;

        [ProtoMember(5)]
        private List<ProtobufVector> _points;

        public ProtobufArea()
        {
        }

        public ProtobufArea(IArea area)
        {
            Id = area.Id;
            Name = area.Name;
            Active = area.Active;
            Position = new ProtobufVector(area.Position);
            Points = area.Points.Select(p => (IProtobufVector)new ProtobufVector(p)).ToList();
        }

        [ProtoMember(1)]
        public int Id { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public bool Active { get; set; }

        public IProtobufVector Position
        {
            get { return _position; }
            set { _position = value as ProtobufVector; }
        }

        public List<IProtobufVector> Points
        {
            get { return _points.Select(p => (IProtobufVector)p).ToList(); }
            // The setter expects ProtobufVector instances; the as-cast turns any other
            // IProtobufVector into a null entry.
            set { _points = value.Select(p => p as ProtobufVector).ToList(); }
        }
    }
}
