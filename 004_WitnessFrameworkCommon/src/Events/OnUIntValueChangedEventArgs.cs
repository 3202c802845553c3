/*
 * Carries one unsigned integer to event handlers; the private setter fixes it once constructed.
 */
using System;

namespace Witness.Framework.Common.Events
{
    public class OnUIntValueChangedEventArgs : EventArgs
    {
        public uint Value { get; private set; }

        public OnUIntValueChangedEventArgs(uint value)
        {
            Value = value;
        }
    }
}
