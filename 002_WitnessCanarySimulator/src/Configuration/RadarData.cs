using Witness.Canary.Simulator.Interfaces;

namespace Witness.Canary.Simulator.Configuration
{
    /// <summary>
    /// The readings a simulated radar reports: packet rate, temperature and rotation. The setters
    /// are public only so that the configuration file can restore the readings.
    /// </summary>
    public class RadarData : IRadarData
    {
        #region Constructor(s)

        /// <summary>
        /// Used by the serializer, which then fills the readings from the configuration file.
        /// </summary>
        private RadarData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadarData"/> class.
        /// </summary>
        /// <param name="packetRate">The packet rate.</param>
        /// <param name="temperature">The temperature.</param>
        /// <param name="rotation">The rotation.</param>
        public RadarData(double packetRate, double temperature, double rotation)
        {
            PacketRate = packetRate;
            Temperature = temperature;
            Rotation = rotation;
        }

        #endregion Constructor(s)

        #region Properties

        /// <summary>
        /// Gets or sets the packet rate.
        /// </summary>
        public double PacketRate { get; set; }

        /// <summary>
        /// Gets or sets the temperature.
        /// </summary>
        public double Temperature { get; set; }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        public double Rotation { get; set; }

        #endregion Properties
    }
}
