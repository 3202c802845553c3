#region References
using System;

using Witness.Framework.Interfaces.Enums;
#endregion References

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Logging contract; the cleardown, filter and filtering settings are write-only and only shape
    /// how later Log and LogWithFilter calls behave.
    /// </summary>
    public interface ILogging
    {
        /// <summary>
        /// Clear down period for logging in hours
        /// </summary>
        TimeSpan CleardownPeriod { set; }

        /// <summary>
        /// Filtering suppression period in seconds
        /// </summary>
        TimeSpan FilterPeriod { set; }

        /// <summary>
        /// Enable filtering of messages
        /// </summary>
        bool FilteringEnabled { set; }

		/// <summary>
		/// Log an event
		/// </summary>
		/// <param name="level"></param>
		/// <param name="type"></param>
		/// <param name="messageSource"></param>
		/// <param name="msg"></param>
		/// <param name="msgRaised"></param>
		void Log(LogLevel level, LogMessageType type, object messageSource, string msg, DateTime msgRaised);

		/// <summary>
		/// Log an event
		/// </summary>
		/// <param name="level"></param>
		/// <param name="type"></param>
		/// <param name="messageSource"></param>
		/// <param name="msg"></param>
		void Log(LogLevel level, LogMessageType type, object messageSource, string msg);

        /// <summary>
        /// Log an event
        /// </summary>
        /// <param name="level"></param>
        /// <param name="type"></param>
        /// <param name="messageSource"></param>
        /// <param name="eventLogSource"></param>
        /// <param name="msg"></param>
        void Log(LogLevel level, LogMessageType type, object messageSource, string eventLogSource, string msg);

        /// <summary>
        /// Log an event and filter to avoid consecutive logs
        /// </summary>
        /// <param name="level"></param>
        /// <param name="type"></param>
        /// <param name="messageSource"></param>
        /// <param name="msg"></param>
        void LogWithFilter(LogLevel level, LogMessageType type, object messageSource, string msg);

        /// <summary>
        /// Log an event and filter to avoid consecutive logs
        /// </summary>
        /// <param name="level"></param>
        /// <param name="type"></param>
        /// <param name="messageSource"></param>
        /// <param name="eventLogSource"></param>
        /// <param name="msg"></param>
        void LogWithFilter(LogLevel level, LogMessageType type, object messageSource, string eventLogSource, string msg);
    }
}
