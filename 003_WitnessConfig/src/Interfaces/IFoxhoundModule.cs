using Witness.Framework.Interfaces;

namespace Witness.Config.Interfaces
{
    /// <summary>
    /// Settings for a Foxhound module. When NoPiccadilly is true Foxhound updates the delivery
    /// queues itself; PiccadillyAddress is given in host:port form.
    /// </summary>
    public interface IFoxhoundModule : IModuleConfig
    {
        ///<summary>Tracker unique ID</summary>
        int TrackerId { get; set; }

        /// <summary>No Piccadilly mode means that Foxhound updates the track delivery queues (via TDQHandler)</summary>
        bool NoPiccadilly { get; set; }
        
        /// <summary>Host:port for the MultiP127 listener</summary>
        string PiccadillyAddress { get; set; }
    }
}
