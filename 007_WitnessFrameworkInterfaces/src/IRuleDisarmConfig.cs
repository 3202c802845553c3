using System;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Disarm config - duplicated in Database as a n:n table
    /// </summary>
    public interface IRuleDisarmConfig : IEquatable<IRuleDisarmConfig>
    {
        /// <summary>
        /// Gets or sets the rule id.
        /// </summary>
        /// <value>
        /// The rule id.
        /// </value>
        int RuleId { get; set; }

        /// <summary>
        /// Gets or sets the time to disarm.
        /// </summary>
        /// <value>
        /// The disarm period.
        /// </value>
        int DisarmPeriod { get; set; }
    }
}
