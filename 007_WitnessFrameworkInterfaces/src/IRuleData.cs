namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IRuleData
    /// </summary>
    public interface IRuleData
    {
        /// <summary>
        /// Gets or sets the rule id.
        /// </summary>
        /// <value>The rule id.</value>
        int RuleId { get; set; }

        /// <summary>
        /// Type of the rule that produced this data, paired with RuleId.
        /// </summary>
        int TypeId { get; set; }
    }
}
