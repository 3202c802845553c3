using System;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    ///     A record of a problem, log or otherwise that has occurred
    /// </summary>
    public interface IIncident
    {
        /// <summary>
        /// Id is read-only and stays fixed once the incident exists.
        /// </summary>
        System.Guid Id { get; }

        /// <summary>
        ///     Gets or sets the description.
        /// </summary>
        /// <value>
        ///     The description.
        /// </value>
        string Description { get; set; }

        /// <summary>
        ///     Gets or sets the severity.
        /// </summary>
        /// <value>
        ///     The severity.
        /// </value>
        LogSeverity Severity { get; set; }

        /// <summary>
        ///     Gets or sets the type.
        /// </summary>
        /// <value>
        ///     The type.
        /// </value>
        LogType Type { get; set; }

        /// <summary>
        /// Where was this logged out to
        /// </summary>
        LogDestination Destination { get; set; }

        /// <summary>
        ///     Gets or sets the source.
        /// </summary>
        /// <value>
        ///     The source.
        /// </value>
        Guid Source { get; set; }

        /// <summary>
        /// Text source id made by SetSource2 from a type and an integer id.
        /// </summary>
        string Source2 { get; set; }

        /// <summary>
        /// Fills Source2 from the given type and numeric id.
        /// </summary>
        void SetSource2(System.Type type, int id);

        /// <summary>
        ///     Gets the created time.
        /// </summary>
        /// <value>
        ///     The created time.
        /// </value>
        DateTime CreatedTime { get; }

        /// <summary>
        ///     Gets or sets the last seen time.
        /// </summary>
        /// <value>
        ///     The last seen time.
        /// </value>
        DateTime LastSeenTime { get; set; }

        /// <summary>
        ///     Gets or sets the count of times seen. Used to track when this incident is being observed multiple times
        /// </summary>
        /// <value>
        ///     The count.
        /// </value>
        int Count { get; set; }

        /// <summary>
        ///     Gets or sets the rule id associated with this incident
        /// </summary>
        /// <value>
        ///     The rule identifier.
        /// </value>
        int RuleId { get; set; }

        /// <summary>
        /// Links the incident to an alarm.
        /// </summary>
        long AlarmId { get; set; }

        /// <summary>
        ///     Gets or sets the location.
        /// </summary>
        /// <value>
        ///     The location.
        /// </value>
        Vector3 Location { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance has position.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has position; otherwise, <c>false</c>.
        /// </value>
        bool HasPosition { get; set; }
    }
}
