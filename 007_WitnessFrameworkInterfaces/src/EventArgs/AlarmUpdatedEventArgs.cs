/*
 * Passes the updated alarm instance to handlers. The private setter keeps it fixed after
 * construction.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    public class AlarmUpdatedEventArgs : System.EventArgs
    {
        public AlarmUpdatedEventArgs(IAlarmInstance alarm)
        {
            Alarm = alarm;
        }

        public IAlarmInstance Alarm { get; private set; }
    }
}
