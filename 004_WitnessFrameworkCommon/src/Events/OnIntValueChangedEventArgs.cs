/*
 * Carries one integer to event handlers; the private setter fixes it once constructed.
 */
using System;

namespace Witness.Framework.Common.Events
{
    public class OnIntValueChangedEventArgs : EventArgs
    {
        public int Value { get; private set; }

        public OnIntValueChangedEventArgs(int value)
        {
            Value = value;
        }
    }
}
