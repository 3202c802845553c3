using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// ITrackThreat
    /// </summary>
    public interface ITrackThreat : ICloneable
    {
        /// <summary>
        /// True once OverrideThreat has set the threat by hand rather than by rules.
        /// </summary>
        bool IsOverridden { get; set; }
        /// <summary>
        /// Gets a value indicating whether no actions such as recording, rule triggering tec should be done for this track
        /// </summary>
        /// <value>
        ///   <c>true</c> if [bypass rules]; otherwise, <c>false</c> the track should be processed as usual.
        /// </value>
        bool BypassRules { get; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        string Description { get; }

        /// <summary>
        /// Gets or sets the threat level.
        /// </summary>
        /// <value>
        /// The threat level.
        /// </value>
        ThreatTypes ThreatType { get; set; }

        /// <summary>
        /// Gets or sets the threat level.
        /// </summary>
        /// <value>
        /// The threat level.
        /// </value>
        ThreatTypes MinimumThreat { get; set; }

        /// <summary>
        /// Gets or sets the rule id.
        /// </summary>
        /// <value>
        /// The rule id.
        /// </value>
        int[] RulesBroken { get; set; }

        /// <summary>
        /// Gets or sets the break count.
        /// </summary>
        /// <value>The break count.</value>
        Dictionary<int, IBreakCountData> BreakCount { get; set; }

        /// <summary>
        /// Sets ThreatType by hand and marks the threat as overridden.
        /// </summary>
        void OverrideThreat(ThreatTypes threatType);

        /// <summary>
        /// Gets or sets the alarm instances list. List of alarms that have raised this threat type - can be multiple alarms that have raised the same alarm type.
        /// </summary>
        List<IAlarmInstance> Alarms { get; set; }
    }
}
