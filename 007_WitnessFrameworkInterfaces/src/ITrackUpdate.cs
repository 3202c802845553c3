#region References

using Witness.Framework.Interfaces.Enums;

#endregion References

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// ITrackUpdate
    /// </summary>
    public interface ITrackUpdate : IAuditable, IObjectBase
    {
        /// <summary>
        /// Gets or sets the update mode.
        /// </summary>
        /// <value>The update mode.</value>
        TrackUpdateMode UpdateMode { get; set; }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        /// <value>The severity.</value>
        ThreatTypes Severity { get; set; }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        string Tag { get; set; }

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        /// <value>The flags.</value>
        TrackFlags Flags { get; set; }
    }
}
