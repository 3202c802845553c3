/*
 * Event data holding a connection's WCF state and the name it concerns; both values are set once
 * in the constructor and cannot be changed by receivers afterwards.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    /// <summary>
    /// The state of a named connection (or "All").
    /// </summary>
    public class ConnectionEventArgs : System.EventArgs
    {
        public ConnectionEventArgs(WCFConnectionState state, string name)
        {
            State = state;
            Name = name;
        }

        public WCFConnectionState State { get; private set; }

        public string Name { get; private set; }
    }
}
