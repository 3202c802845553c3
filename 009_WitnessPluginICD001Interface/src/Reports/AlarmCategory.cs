namespace Witness.Plugin.ICD001Interface.Reports
{
    /// <summary>
    /// Says where an alarm comes from. The severity is kept separately.
    /// </summary>
    public enum AlarmCategory
    {
        /// <summary>
        /// Alarm from rule
        /// </summary>
        Rule,

        /// <summary>
        /// general system availability and quality of service
        /// </summary>
        System,

        /// <summary>
        /// Health issues for tracks, claims, sensors
        /// </summary>
        Health
    }
}
