/*
 * Adds who edited, from where and when to ObjectBase. These are sent as data-contract members but
 * left out of YAX output, and CanAudit is true only when all three are set.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using YAXLib;

namespace Witness.Framework.Core.Common
{
    [DataContract]
    public class AuditableObject : ObjectBase, IAuditable
    {
        [YAXDontSerialize, DataMember]
        public string EditedBy { get; set; }
        [YAXDontSerialize, DataMember]
        public string Source { get; set; }
        [YAXDontSerialize, DataMember]
        public DateTime EditedTime { get; set; }

        [YAXDontSerialize]
        public bool CanAudit
        {
            get
            {
                return (!String.IsNullOrEmpty(EditedBy) && !String.IsNullOrEmpty(Source) && EditedTime != DateTime.MinValue);
            }
        }
    }
}
