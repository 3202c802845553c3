namespace Witness.Canary.Common.Enums
{
    /// <summary>
    /// Track output modes.
    /// </summary>
    public enum CanaryTrackOutputMode
    {
        /// <summary>
        /// Track output selections; the numeric values are fixed and can be stored or exchanged.
        /// </summary>
        All = 0,
        AlarmOnly = 1,
        BrokenRule = 2,
        None = 3,

        /// <summary>
        /// Tracks are only kept in the server's track buffer; no track reports are sent.
        /// </summary>
        Buffer = 4
    }
}
