namespace Witness.Canary.Simulator.Interfaces
{
    /// <summary>
    /// Carries the simulated radar that the configuration manager has just updated.
    /// </summary>
    public class SimulatorRadarUpdatedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimulatorRadarUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="radar">The radar as it now stands in the configuration.</param>
        public SimulatorRadarUpdatedEventArgs(ISimulatorRadar radar)
        {
            Radar = radar;
        }

        /// <summary>
        /// Gets the updated radar.
        /// </summary>
        public ISimulatorRadar Radar { get; private set; }
    }
}
