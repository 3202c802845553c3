/*
 * Carries the new ConnectionState to handlers. It is stored as given and the private setter keeps
 * it fixed.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    public class OnConnectionStateChangeEventArgs : System.EventArgs
    {
        public OnConnectionStateChangeEventArgs(ConnectionState state)
        {
            State = state;
        }

        public ConnectionState State { get; private set; }
    }
}
