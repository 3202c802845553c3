/*
 * Empty arguments: handlers receive no data beyond the event itself.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    public class ModuleUpdatedEventArgs : System.EventArgs
    {
    }
}
