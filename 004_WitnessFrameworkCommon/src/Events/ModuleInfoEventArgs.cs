/*
 * Passes one IModuleInfo to event handlers, set by the constructor and exposed through a settable
 * property.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Events
{
    public class ModuleInfoEventArgs : EventArgs
    {
        public ModuleInfoEventArgs(IModuleInfo moduleInfo)
        {
            ModuleInfo = moduleInfo;
        }

        public IModuleInfo ModuleInfo { get; set; }
    }
}
