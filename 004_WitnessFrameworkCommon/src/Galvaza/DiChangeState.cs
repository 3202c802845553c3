/*
 * Immutable record of one digital input's new on or off state, keyed by a global input index.
 */
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract()]
    public class DiChangeState : IDiChangeState
    {
        [DataMember]
        public int GlobalIndex { get; private set; }
        [DataMember]
        public bool CurrentState { get; private set; }

        public DiChangeState(int index, bool state)
        {
            GlobalIndex = index;
            CurrentState = state;
        }
    }
}
