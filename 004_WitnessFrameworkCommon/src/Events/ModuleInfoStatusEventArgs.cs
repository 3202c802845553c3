/*
 * Passes a sequence of module statuses to event handlers; the constructor stores the reference as
 * given, so handlers enumerate whatever sequence the raiser supplied.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Events
{
    public class ModuleInfoStatusEventArgs : EventArgs
    {
        public ModuleInfoStatusEventArgs(IEnumerable<IModuleInfoStatus> statuses)
        {
            Statuses = statuses;
        }

        public IEnumerable<IModuleInfoStatus> Statuses { get; set; }
    }
}
