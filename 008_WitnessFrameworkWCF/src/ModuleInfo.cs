/*
 * Describes monitored modules and their health as WCF data contracts. ModuleChildInfo is filled
 * either from a protobuf module message or from explicit values, and derives a single HealthStatus
 * from its HealthInfos and its connection state. ModuleInfo adds a Children list and rolls the
 * children's status and change flags up to itself. Changed and the computed properties are not
 * data members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Witness.Framework.Core.Protobuf.Interfaces.Health;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using System.Runtime.Serialization;

namespace Witness.Framework.WCF
{
    [DataContract]
    public class ModuleChildInfo : IModuleChildInfo
    {
        /// <summary>
        /// Converts the protobuf form. UniqueId must be a valid Guid string or Guid.Parse throws.
        /// Raised is read as milliseconds after the start of the Unix epoch, so a value of 1500
        /// yields 1.5 seconds past it. Each health entry is wrapped in a new HealthInfo.
        /// </summary>
        public ModuleChildInfo(IProtobufModuleInfo moduleInfo)
        {
           UniqueId = Guid.Parse(moduleInfo.UniqueId);
           SourceId = moduleInfo.SourceId;
           Name = moduleInfo.Name;
           FirstTime = moduleInfo.FirstTime;
           Remove = moduleInfo.Remove;
           ConnectionStatus = moduleInfo.ConnectionStatus;
           Raised = new DateTime(1970, 1, 1).AddMilliseconds(moduleInfo.Raised);
           HealthInfos = moduleInfo.HealthInfos.Select(h => (IHealthInfo) new Core.Health.HealthInfo(h)).ToList();
           Type = moduleInfo.Type;
           
        }
        /// <summary>
        /// Copies healthInfos into a fresh list, so later changes to the caller's sequence do not
        /// reach this object; a null sequence throws.
        /// </summary>
        public ModuleChildInfo(Guid uniqueId, int sourceId, string name, ModuleInfoType type, IEnumerable<IHealthInfo> healthInfos)
            : this(uniqueId, sourceId, name, type)
        {
            HealthInfos = new List<IHealthInfo>(healthInfos.ToList());
        }

        /// <summary>
        /// Sets the defaults: not first time, not removed, online, and an empty health list.
        /// </summary>
        protected ModuleChildInfo(Guid uniqueId,int sourceId, string name, ModuleInfoType type)
        {
            UniqueId = uniqueId;
            SourceId = sourceId;
            Name = name;
            Type = type;

            FirstTime = false;
            Remove = false;
            ConnectionStatus = ConnectionStatus.Online;
            HealthInfos = new List<IHealthInfo>();
        }

        [DataMember]
        public Guid UniqueId { get; set; }
        [DataMember]
        public int SourceId { get; set; }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public bool FirstTime { get; set; }

        [DataMember]
        public bool Remove { get; set; }

        
        [DataMember]
        public ConnectionStatus ConnectionStatus { get; set; }
        [DataMember]
        public DateTime Raised { get; set; }

        public virtual bool Changed { get; set; }

        public virtual bool HealthInfosChanged
        {
            get
            {
                return HealthInfos.Any(h => h.Changed);
            }
        }

        [DataMember]
        public ModuleInfoType Type { get; set; }
        [DataMember]
        public List<IHealthInfo> HealthInfos { get; set; }

        /// <summary>
        /// A null or empty list, or any connection status other than Online, gives Unknown.
        /// Otherwise the entry with the lowest HealthStatus enum value wins; for example, entries
        /// with values 1 and 3 yield 1.
        /// </summary>
        public virtual HealthStatus HealthStatus
        {
            get
            {
                if (HealthInfos == null)
                {
                    return HealthStatus.Unknown;
                }
                       
                if (HealthInfos != null && !HealthInfos.Any())
                {
                    return HealthStatus.Unknown;
                }
                if (HealthInfos.Any())
                {
                    if(ConnectionStatus == ConnectionStatus.Online)
                        return HealthInfos.OrderBy(h => h.HealthStatus).First().HealthStatus;
                    return HealthStatus.Unknown;
                }
                return HealthStatus.Unknown;
            }
        }
    }

    [DataContract]
    public class ModuleInfo : ModuleChildInfo, IModuleInfo
    {
        public ModuleInfo(Guid uniqueId, int sourceId, string name, ModuleInfoType moduleInfoType)
            : base(uniqueId, sourceId, name, moduleInfoType)
        {
            Children = new List<IModuleChildInfo>();
        }

        public ModuleInfo(IProtobufModuleInfo moduleInfo) : base(moduleInfo)
        {
           Children = moduleInfo.Children.Select(c => (IModuleChildInfo) new ModuleChildInfo(c)).ToList();
        }

        [DataMember]
        public List<IModuleChildInfo> Children { get; set; }

        public override  bool HealthInfosChanged
        {
            get
            {
                if(HealthInfos.Any(h => h.Changed))
                    return true;
                return Children.Any(c => c.HealthInfosChanged);
            }
        }

        /// <summary>
        /// Ignores this module's own HealthInfos and ConnectionStatus: it returns the lowest child
        /// HealthStatus, or Unknown when there are no children.
        /// </summary>
        public override HealthStatus HealthStatus
        {
            get
            {
                if (Children.Any())
                {
                    return Children.OrderBy(c => c.HealthStatus).First().HealthStatus;
                }
                return HealthStatus.Unknown;
            }
        }

        /// <summary>
        /// Reads true if this module's own flag or any child's Changed is set. The setter writes
        /// only this module's flag, so setting false leaves the result true while any child still
        /// reports a change.
        /// </summary>
        public override bool Changed
        {
            get
            {
                if (base.Changed)
                {
                    return true;
                }
                return Children.Any(c => c.Changed);
            }
            set
            {
                base.Changed = value;
            }
        }
    }
}
