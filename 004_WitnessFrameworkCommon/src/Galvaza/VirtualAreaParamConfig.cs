/*
 * Serializable container pairing a base tracker-parameter id and a version with a list of virtual
 * tracker areas.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Common.Galvaza.TrackerParam;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public class VirtualAreaParamConfig : IVirtualAreaParamConfig
    {
        [DataMember]
        public uint Version { get; set; }

        [DataMember]
        public Guid BaseTrackerParamsId { get; set; }
        
        [DataMember]
        public List<IVirtualTrackerArea> VirtualAreas { get; set; }

        public VirtualAreaParamConfig()
        {
            // A new instance starts with an empty list and Version 0; DataContractSerializer does
            // not run this constructor, so a deserialized instance relies on the data for both.
            VirtualAreas = new List<IVirtualTrackerArea>();
            Version = 0;
        }
    }
}
