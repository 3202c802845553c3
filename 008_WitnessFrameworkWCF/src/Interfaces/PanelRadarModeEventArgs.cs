/*
 * Event data asking a tracker, named by integer id, to switch to a PanelRadarMode, with a count of
 * simulation targets; all three are public, settable data members.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class PanelRadarModeEventArgs : System.EventArgs
    {
        /// <summary>
        /// SimulationTargets is 103 when the caller leaves it out.
        /// </summary>
        public PanelRadarModeEventArgs(int trackerId, PanelRadarMode radarMode, int simulationTargets = 103)
        {
            TrackerId = trackerId;
            RadarMode = radarMode;
            SimulationTargets = simulationTargets;
        }

        [DataMember]
        public int TrackerId { get; set; }

        [DataMember]
        public PanelRadarMode RadarMode { get; set; }

        [DataMember]
        public int SimulationTargets { get; set; }
    }
}
