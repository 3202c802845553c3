/*
 * Converts a module's status, connection state and health readings, plus a list of child modules,
 * into a protobuf-net contract. The public IModuleInfo constructor runs the private
 * IModuleChildInfo constructor, which runs the parameterless one that creates both lists. It then
 * sets the scalar fields and health list before filling the children. The list properties hand out
 * interface-typed copies, while the concrete private list fields are what gets serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Witness.Framework.Core.Protobuf.Interfaces.Health;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Protobuf.Health
{
    [ProtoContract]
    public class ProtobufModuleInfo : IProtobufModuleInfo
    {
        /// <summary>
        /// Tags 8 and 10 sit on these private fields. The interface-typed HealthInfos and Children
        /// properties carry no ProtoMember, so they are not serialized themselves.
        /// </summary>
        [ProtoMember(8)]
        private List<ProtobufHealthInfo> _healthInfos;

        [ProtoMember(10)]
        private List<ProtobufModuleInfo> _children;

        private ProtobufModuleInfo()
        {
            _children = new List<ProtobufModuleInfo>();
            _healthInfos = new List<ProtobufHealthInfo>();
        }

        private ProtobufModuleInfo(IModuleChildInfo moduleInfo)
            : this()
        {
            UniqueId = moduleInfo.UniqueId.ToString();
            SourceId = moduleInfo.SourceId;
            Name = moduleInfo.Name;
            FirstTime = moduleInfo.FirstTime;
            Remove = moduleInfo.Remove;
            ConnectionStatus = moduleInfo.ConnectionStatus;
            // Raised becomes whole milliseconds since the Unix epoch, with the fraction dropped by
            // the cast. A time 2.0005 s after the epoch gives 2000.5, which is stored as 2000.
            Raised = (ulong)(moduleInfo.Raised - new DateTime(1970, 1, 1)).TotalMilliseconds;
            _healthInfos = moduleInfo.HealthInfos.Select(h => new ProtobufHealthInfo(h)).ToList();
            Type = moduleInfo.Type;
        }

        /// <summary>
        /// The explicit cast picks the private IModuleChildInfo overload rather than this
        /// constructor itself.
        /// </summary>
        public ProtobufModuleInfo(IModuleInfo moduleInfo) : this((IModuleChildInfo) moduleInfo)
        {
            // With no children, the empty list from the parameterless constructor stays in place,
            // so Children returns an empty list rather than null.
            if (moduleInfo.Children == null) return;
            
            _children = moduleInfo.Children.Select(c => new ProtobufModuleInfo(c)).ToList();
        }

        [ProtoMember(1)]
        public string UniqueId { get; set; }

        [ProtoMember(2)]
        public int SourceId { get; set; }

        [ProtoMember(3)]
        public string Name { get; set; }

        [ProtoMember(4)]
        public bool FirstTime { get; set; }

        [ProtoMember(5)]
        public bool Remove { get; set; }

        [ProtoMember(6)]
        public ConnectionStatus ConnectionStatus { get; set; }

        [ProtoMember(7)]
        public ulong Raised { get; set; }

        public List<IProtobufHealthInfo> HealthInfos
        {
            // Each get builds a new list, so adding to or removing from the returned list leaves
            // the module unchanged.
            get { return _healthInfos.Select(h => (IProtobufHealthInfo)h).ToList(); }
            set { _healthInfos = value.Select(h => h as ProtobufHealthInfo).ToList(); }
        }

        [ProtoMember(9)]
        public ModuleInfoType Type { get; set; }
        public List<IProtobufModuleInfo> Children
        {
            get { return _children.Select(c => (IProtobufModuleInfo)c).ToList(); }
            set { _children = value.Select(c => c as ProtobufModuleInfo).ToList(); }
        }
    }
}
