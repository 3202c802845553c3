/*
 * Copies a module child info's identity, connection state and health state into a data-contract
 * object, using the source's Raised time as LastUpdated. Details and ToString render that state as
 * text through enum names. Clone returns a copy whose health info list is rebuilt from cloned
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public class ModuleInfoStatus : IModuleInfoStatus
    {
        /// <summary>
        /// HealthInfos gets a new list that holds the same item references. Adding to or removing
        /// from either list later does not affect the other, but the items themselves are shared.
        /// </summary>
        public ModuleInfoStatus(IModuleChildInfo moduleInfo)
        {
            UniqueId = moduleInfo.UniqueId;
            Name = moduleInfo.Name;
            Type = moduleInfo.Type;
            ConnectionStatus = moduleInfo.ConnectionStatus;
            HealthInfos = new List<IHealthInfo>(moduleInfo.HealthInfos);
            HealthStatus = moduleInfo.HealthStatus;
            LastUpdated = moduleInfo.Raised;
            Changed = moduleInfo.Changed;
            Remove = moduleInfo.Remove;
        }


        [DataMember]
        public Guid UniqueId { get; set; }

        [DataMember]
        public string Name { get; set; }
        
        [DataMember]
        public ModuleInfoType Type { get; set; }

        [DataMember]
        public ConnectionStatus ConnectionStatus { get; set; }

        [DataMember]
        public HealthStatus HealthStatus { get; set; }

        [DataMember]
        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// This property is not a DataMember, so it is not serialized and is converted from
        /// LastUpdated on each read.
        /// </summary>
        public DateTime LastUpdatedLocal => LastUpdated.ToLocalTime();

        [DataMember]
        public List<IHealthInfo> HealthInfos { get; set; }

        [DataMember]
        public bool Changed { get; set; }

        [DataMember]
        public bool Remove { get; set; }

        /// <summary>
        /// Writes one line per health info, for example "Type: [Speed], Status: [Ok] Value: [3],
        /// Delta: [1]". Enum values without a name show as empty brackets, and an empty list gives
        /// an empty string.
        /// </summary>
        public string Details()
        {
            var sb = new System.Text.StringBuilder();
            HealthInfos.ForEach(h =>
            {
                var type = Enum.GetName(typeof(HealthType), h.HealthType);
                var status = Enum.GetName(typeof(HealthStatus), h.HealthStatus);

                sb.AppendLine($"Type: [{type}], Status: [{status}] Value: [{h.Value}], Delta: [{h.Delta}]");
            });
            
            return sb.ToString();
        }

        public override string ToString()
        {
            var type = Enum.GetName(typeof(ModuleInfoType), Type);
            var status = Enum.GetName(typeof(ConnectionStatus), ConnectionStatus);

            // The health part is added only when at least one health info exists.
            if (HealthInfos.Any())
            {
                var health = Enum.GetName(typeof(HealthStatus), HealthStatus);
                return $"Type: [{type}], Name: [{status}], Health: [{health}], Unique Id [{UniqueId}]";
            }

            return $"Type: [{type}], Name: [{status}], Unique Id [{UniqueId}]";
        }

        public object Clone()
        {
            var newObj = (ModuleInfoStatus)MemberwiseClone();
            // Each health info is cast to ICloneable and cloned. OfType drops any clone that is
            // null or is not an IHealthInfo, so the copy can be shorter than the original.
            newObj.HealthInfos = new List<IHealthInfo>(HealthInfos.Select(h => ((ICloneable)h).Clone()).OfType<IHealthInfo>());
            return newObj;
        }
    }
}
