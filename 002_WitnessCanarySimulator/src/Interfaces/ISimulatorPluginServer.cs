/*
 * Combines the canary plugin server and process contracts and adds an event carrying connection
 * state changes.
 */
using System;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Canary.Simulator.Interfaces
{
	public interface ISimulatorPluginServer:ICanaryPluginServer, IProcess
	{	
        event EventHandler<OnConnectionStateChangeEventArgs> OnConnectionStateChange;
	}
}
