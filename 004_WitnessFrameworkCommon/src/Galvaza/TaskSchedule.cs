using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// A time window built from a schedule string of "Name=value" tokens separated by ';', for
    /// example "Start=08:00;Finish=17:30;Repeat=Weekly;Days=1,2,3,4,5". Start, Finish (H:mm or
    /// H:mm:ss) and Repeat (Once, Daily, Weekly, Monthly) are required. Begin and End (yyyy-MM-dd)
    /// limit the dates, Days lists the days of the week (0 = Sunday to 6) for Weekly or of the
    /// month (1 to 31) for Monthly, Invert (True/False) and Description are optional. Names are
    /// not case sensitive. An empty string gives a schedule that is always live.
    /// </summary>
    public class TaskSchedule : ITaskSchedule
    {
        #region Constants

        private const char TokenSeparator = ';';
        private const char ValueSeparator = '=';
        private const string StartToken = "Start";
        private const string FinishToken = "Finish";
        private const string RepeatToken = "Repeat";
        private const string BeginToken = "Begin";
        private const string EndToken = "End";
        private const string DaysToken = "Days";
        private const string InvertToken = "Invert";
        private const string DescriptionToken = "Description";
        private const string DateFormat = "yyyy-MM-dd";
        private static readonly string[] TimeFormats = { "H:mm", "H:mm:ss" };
        private static readonly string[] RequiredTokens = { StartToken, FinishToken, RepeatToken };

        #endregion

        private bool _isParsed;

        #region Constructors

        /// <summary>
        /// Builds the schedule from its string. An empty string gives a schedule that is always
        /// live; a string that cannot be read gives one whose IsScheduleValid is false.
        /// </summary>
        /// <param name="schedule">The schedule string.</param>
        public TaskSchedule(string schedule)
        {
            Days = new List<int>();
            SetDefaults();

            if (string.IsNullOrWhiteSpace(schedule))
            {
                return;
            }

            try
            {
                ParseScheduleString(schedule);
            }
            catch (IndexOutOfRangeException)
            {
                _isParsed = false;
            }
        }

        #endregion

        #region ITaskSchedule Members

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Daily start of the live window; only the time of day is used.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Daily end of the live window; only the time of day is used. A finish before the start
        /// makes the window run over midnight, and a finish equal to the start makes it the whole
        /// day.
        /// </summary>
        public DateTime FinishTime { get; set; }

        /// <summary>
        /// First date the schedule applies; with Repeat Once the window starts on this date at
        /// StartTime.
        /// </summary>
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// Last date the schedule applies; with Repeat Once the window ends on this date at
        /// FinishTime.
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// How the window repeats.
        /// </summary>
        public ScheduleRepeatMode Repeat { get; set; }

        /// <summary>
        /// Days of the week (0 = Sunday to 6) for Weekly, or of the month (1 to 31) for Monthly.
        /// </summary>
        public List<int> Days { get; private set; }

        /// <summary>
        /// False when the string could not be read, the dates are the wrong way round, or a Weekly
        /// or Monthly schedule has no days or a day out of range.
        /// </summary>
        public bool IsScheduleValid
        {
            get
            {
                if (!_isParsed)
                {
                    return false;
                }

                switch (Repeat)
                {
                    case ScheduleRepeatMode.Once:
                        return BeginDate.Date + StartTime.TimeOfDay <= EndDate.Date + FinishTime.TimeOfDay;
                    case ScheduleRepeatMode.Weekly:
                        return BeginDate.Date <= EndDate.Date && Days.Count > 0 && Days.All(d => d >= 0 && d <= 6);
                    case ScheduleRepeatMode.Monthly:
                        return BeginDate.Date <= EndDate.Date && Days.Count > 0 && Days.All(d => d >= 1 && d <= 31);
                    default:
                        return BeginDate.Date <= EndDate.Date;
                }
            }
        }

        /// <summary>
        /// When set, the schedule is live outside the start to finish window instead of inside it
        /// (on the dates and days the schedule applies).
        /// </summary>
        public bool Invert { get; set; }

        /// <summary>
        /// Parses the schedule string. Optional tokens that are missing take their defaults: all
        /// dates, no days, not inverted, no description.
        /// </summary>
        /// <param name="schedule">The schedule.</param>
        /// <returns>
        /// <c>true</c> if successful; <c>false</c> when a value cannot be read.
        /// </returns>
        /// <exception cref="System.IndexOutOfRangeException">
        /// Not enough set tokens for required schedule information
        /// or
        /// Required token is not present
        /// </exception>
        public bool ParseScheduleString(string schedule)
        {
            var tokens = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var token in (schedule ?? "").Split(TokenSeparator).Select(t => t.Trim()).Where(t => t.Length > 0))
            {
                var separator = token.IndexOf(ValueSeparator);
                var name = separator < 0 ? token : token.Substring(0, separator).Trim();
                tokens[name] = separator < 0 ? "" : token.Substring(separator + 1).Trim();
            }

            if (tokens.Count < RequiredTokens.Length)
            {
                throw new IndexOutOfRangeException("Not enough set tokens for required schedule information");
            }
            if (RequiredTokens.Any(t => !tokens.ContainsKey(t)))
            {
                throw new IndexOutOfRangeException("Required token is not present");
            }

            SetDefaults();
            _isParsed = false;

            DateTime startTime, finishTime;
            ScheduleRepeatMode repeat;
            if (!TryParseTime(tokens[StartToken], out startTime) ||
                !TryParseTime(tokens[FinishToken], out finishTime) ||
                !Enum.TryParse(tokens[RepeatToken], true, out repeat) ||
                !Enum.IsDefined(typeof(ScheduleRepeatMode), repeat))
            {
                return false;
            }
            StartTime = startTime;
            FinishTime = finishTime;
            Repeat = repeat;

            string value;
            DateTime date;
            if (tokens.TryGetValue(BeginToken, out value))
            {
                if (!DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    return false;
                }
                BeginDate = date;
            }
            if (tokens.TryGetValue(EndToken, out value))
            {
                if (!DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    return false;
                }
                EndDate = date;
            }
            if (tokens.TryGetValue(DaysToken, out value))
            {
                foreach (var day in value.Split(',').Select(d => d.Trim()).Where(d => d.Length > 0))
                {
                    int dayNumber;
                    if (!int.TryParse(day, NumberStyles.Integer, CultureInfo.InvariantCulture, out dayNumber))
                    {
                        return false;
                    }
                    Days.Add(dayNumber);
                }
            }
            if (tokens.TryGetValue(InvertToken, out value))
            {
                bool invert;
                if (!bool.TryParse(value, out invert))
                {
                    return false;
                }
                Invert = invert;
            }
            if (tokens.TryGetValue(DescriptionToken, out value))
            {
                Description = value;
            }

            _isParsed = true;
            return true;
        }

        /// <summary>
        /// Text form of the schedule, which ParseScheduleString reads back. A ';' in the
        /// description is written as ','.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "{0}={1:HH:mm:ss};{2}={3:HH:mm:ss};{4}={5};{6}={7:yyyy-MM-dd};{8}={9:yyyy-MM-dd};{10}={11};{12}={13};{14}={15}",
                StartToken, StartTime, FinishToken, FinishTime, RepeatToken, Repeat, BeginToken, BeginDate,
                EndToken, EndDate, DaysToken, string.Join(",", Days), InvertToken, Invert,
                DescriptionToken, (Description ?? "").Replace(TokenSeparator, ','));
        }

        /// <summary>
        /// Tests to see if the given time is within this schedule. An invalid schedule is never
        /// live.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>
        /// True or False
        /// </returns>
        public bool IsLive(DateTime time)
        {
            if (!IsScheduleValid)
            {
                return false;
            }

            bool inWindow;
            if (Repeat == ScheduleRepeatMode.Once)
            {
                inWindow = time >= BeginDate.Date + StartTime.TimeOfDay && time < EndDate.Date + FinishTime.TimeOfDay;
                return Invert ? !inWindow : inWindow;
            }

            if (time.Date < BeginDate.Date || time.Date > EndDate.Date)
            {
                return false;
            }
            if (Repeat == ScheduleRepeatMode.Weekly && !Days.Contains((int)time.DayOfWeek))
            {
                return false;
            }
            if (Repeat == ScheduleRepeatMode.Monthly && !Days.Contains(time.Day))
            {
                return false;
            }

            var timeOfDay = time.TimeOfDay;
            var start = StartTime.TimeOfDay;
            var finish = FinishTime.TimeOfDay;
            if (start == finish)
            {
                inWindow = true;
            }
            else if (start < finish)
            {
                inWindow = timeOfDay >= start && timeOfDay < finish;
            }
            else
            {
                inWindow = timeOfDay >= start || timeOfDay < finish;
            }

            return Invert ? !inWindow : inWindow;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The always-live schedule: daily, the whole day, on all dates.
        /// </summary>
        private void SetDefaults()
        {
            Description = "";
            StartTime = DateTime.MinValue;
            FinishTime = DateTime.MinValue;
            BeginDate = DateTime.MinValue;
            EndDate = DateTime.MaxValue.Date;
            Repeat = ScheduleRepeatMode.Daily;
            Days.Clear();
            Invert = false;
            _isParsed = true;
        }

        private static bool TryParseTime(string value, out DateTime time)
        {
            return DateTime.TryParseExact(value, TimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out time);
        }

        #endregion
    }
}
