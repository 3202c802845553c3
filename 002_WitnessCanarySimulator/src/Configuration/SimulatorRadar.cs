using System.Collections.Generic;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;

namespace Witness.Canary.Simulator.Configuration
{
    /// <summary>
    /// A radar of the simulator: a <see cref="RadarBase"/> whose connection is simulated and which
    /// carries the readings it reports. Its UniqueId is kept in the configuration file, so it is
    /// the same from one run to the next.
    /// </summary>
    public class SimulatorRadar : RadarBase, ISimulatorRadar
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulatorRadar"/> class: disconnected, with
        /// no alarms and zero readings.
        /// </summary>
        public SimulatorRadar()
        {
            Alarms = new List<IAlarmInstance>();
            RadarData = new RadarData(0, 0, 0);
        }

        #endregion Constructor(s)

        #region Properties

        /// <summary>
        /// Gets or sets the readings the radar reports.
        /// </summary>
        public IRadarData RadarData { get; set; }

        /// <summary>
        /// Gets or sets whether the simulated radar is connected. Connect and Disconnect change it;
        /// it is settable so that the configuration file keeps it.
        /// </summary>
        public new bool IsConnected { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Connects the simulated radar.
        /// </summary>
        /// <returns>Always <c>true</c>: a simulated radar is always reachable.</returns>
        public new bool Connect()
        {
            IsConnected = true;
            return true;
        }

        /// <summary>
        /// Disconnects the simulated radar.
        /// </summary>
        public new void Disconnect()
        {
            IsConnected = false;
        }

        #endregion Methods
    }
}
