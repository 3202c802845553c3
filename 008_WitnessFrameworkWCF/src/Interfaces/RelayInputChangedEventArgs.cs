/*
 * Event data holding a list of digital input state changes; the constructor keeps the caller's
 * list instance rather than copying it.
 */
#region

using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Witness.Framework.Interfaces;

#endregion

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class RelayInputChangedEventArgs:System.EventArgs
    {
        [DataMember]
        public List < IDiChangeState > DiChanges { get; private set; }

        public RelayInputChangedEventArgs(List < IDiChangeState > changes)
        {
            DiChanges = changes;
        }
    }
}
