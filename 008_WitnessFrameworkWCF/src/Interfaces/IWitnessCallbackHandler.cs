/*
 * Gathers all seven callback contracts into one interface so a single object can serve every
 * duplex channel, plus restart and origin-change events.
 */
using System;
using Witness.Framework.WCF.EventArgs;

namespace Witness.Framework.WCF.Interfaces
{
    public interface IWitnessCallbackHandler : ITrackerCallback, IAreaCallback, ICameraCallback, IDiscoveryCallback, IRulePluginConfigCallback, IConfigCallback, ILoggingCallback
    {
        event EventHandler<System.EventArgs> OnSystemRestartRequested;
        event EventHandler<CoordinateEventArgs> OnGlobalOriginChanged;
    }
}
