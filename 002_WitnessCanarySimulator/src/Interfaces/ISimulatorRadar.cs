using System;
using Witness.Framework.Interfaces;

namespace Witness.Canary.Simulator.Interfaces
{
    /// <summary>
    /// Defines a ISimulatorRadar interface.
    /// </summary>
    public interface ISimulatorRadar : ICloneable, IRadar
    {
        /// <summary>
        /// Gets or sets the sample data.
        /// </summary>
        /// <value>
        /// The sample data.
        /// </value>
        IRadarData RadarData { get; set; }
    }
}
