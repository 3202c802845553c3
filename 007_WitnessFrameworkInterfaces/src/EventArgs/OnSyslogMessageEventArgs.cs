/*
 * Carries one syslog message string to handlers. It is stored as given and cannot change after
 * construction.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    public class OnSyslogMessageEventArgs : System.EventArgs
    {
        public OnSyslogMessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
