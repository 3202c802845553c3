using System.Collections.Generic;
using System.Linq;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Threat state of a track: its threat level, the rules and alarms that raised it, and whether
    /// an operator has overridden it.
    /// </summary>
    public class ThreatBase : ITrackThreat
    {
        #region Constructors

        /// <summary>
        /// Creates a threat with no broken rules, break counts or alarms.
        /// </summary>
        /// <param name="description">The display name.</param>
        /// <param name="threatType">The starting threat level.</param>
        public ThreatBase(string description, ThreatTypes threatType)
        {
            Description = description;
            ThreatType = threatType;
            MinimumThreat = ThreatTypes.None;
            RulesBroken = new int[0];
            BreakCount = new Dictionary<int, IBreakCountData>();
            Alarms = new List<IAlarmInstance>();
        }

        #endregion

        #region ITrackThreat Members

        /// <summary>
        /// True once OverrideThreat has set the threat by hand rather than by rules.
        /// </summary>
        public bool IsOverridden { get; set; }

        /// <summary>
        /// True while the track is a Friend or Authorised, so no recording, rule triggering etc.
        /// should be done for it.
        /// </summary>
        public bool BypassRules
        {
            get { return ThreatType == ThreatTypes.Friend || ThreatType == ThreatTypes.Authorised; }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Gets or sets the threat level.
        /// </summary>
        public ThreatTypes ThreatType { get; set; }

        /// <summary>
        /// Gets or sets the minimum threat level.
        /// </summary>
        public ThreatTypes MinimumThreat { get; set; }

        /// <summary>
        /// Gets or sets the ids of the rules broken by the track.
        /// </summary>
        public int[] RulesBroken { get; set; }

        /// <summary>
        /// Gets or sets the break count per rule id.
        /// </summary>
        public Dictionary<int, IBreakCountData> BreakCount { get; set; }

        /// <summary>
        /// Gets or sets the alarms that have raised this threat.
        /// </summary>
        public List<IAlarmInstance> Alarms { get; set; }

        /// <summary>
        /// Sets ThreatType by hand and marks the threat as overridden.
        /// </summary>
        public void OverrideThreat(ThreatTypes threatType)
        {
            ThreatType = threatType;
            IsOverridden = true;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// The clone has its own rule array, break count dictionary and alarm list; the break
        /// count entries and alarm instances themselves are shared.
        /// </summary>
        public object Clone()
        {
            var threat = (ThreatBase)MemberwiseClone();
            if (RulesBroken != null)
            {
                threat.RulesBroken = (int[])RulesBroken.Clone();
            }
            if (BreakCount != null)
            {
                threat.BreakCount = new Dictionary<int, IBreakCountData>(BreakCount);
            }
            if (Alarms != null)
            {
                threat.Alarms = Alarms.ToList();
            }
            return threat;
        }

        #endregion
    }
}
