/*
 * Exposes radar and tracker lists with Load and Save, plus UpdateRadar and an event carrying
 * radar-update arguments.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Canary.Simulator.Interfaces
{
	public interface IConfigurationManager
	{
        List<ISimulatorRadar> Radars { get; }
        List<ITracker> Trackers { get; }
		event EventHandler<SimulatorRadarUpdatedEventArgs> OnRadarUpdated;

		void UpdateRadar(ISimulatorRadar radar);
		void Load();
        bool Save();
	}
}
