using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Time window in which a task runs, built by parsing a schedule string and tested with IsLive.
    /// </summary>
    public interface ITaskSchedule
    {
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; set; }
        /// <summary>
        /// Daily start of the live window.
        /// </summary>
        DateTime StartTime { get; set; }
        /// <summary>
        /// Daily end of the live window; with Invert set the window runs outside start to finish
        /// instead.
        /// </summary>
        DateTime FinishTime { get; set; }
        /// <summary>
        /// First date the schedule applies.
        /// </summary>
        DateTime BeginDate { get; set; }
        /// <summary>
        /// Last date the schedule applies.
        /// </summary>
        DateTime EndDate { get; set; }
        /// <summary>
        /// How the window repeats.
        /// </summary>
        ScheduleRepeatMode Repeat { get; set; }
        /// <summary>
        /// Days the schedule is live on when it repeats by day; read-only, so fill it by changing
        /// the list.
        /// </summary>
        List<int> Days { get; }
        /// <summary>
        /// False when the parsed values do not form a usable schedule.
        /// </summary>
        bool IsScheduleValid { get; }
        /// <summary>
        /// Gets or sets a value indicating whether the start and finish date times will be inverted.
        /// </summary>
        /// <value>
        /// <c>true</c> if [invert]; otherwise, <c>false</c>.
        /// </value>
        bool Invert { get; set;}

        /// <summary>
        /// Parses the schedule string.
        /// </summary>
        /// <param name="schedule">The schedule.</param>
        /// <returns>
        /// <c>true</c> if successful.
        /// </returns>
        /// <exception cref="System.IndexOutOfRangeException">
        /// Not enough set tokens for required schedule information
        /// or
        /// Required token is not present
        /// </exception>
        bool ParseScheduleString(string schedule);
        /// <summary>
        /// Text form of the schedule, which ParseScheduleString reads back.
        /// </summary>
        string ToString();

        /// <summary>
        /// Tests to see if the given time is within this schedule
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>
        /// True or False
        /// </returns>
        bool IsLive(DateTime time);
    }
}
