/*
 * Event data for a message to log: its text and log level, both fixed by the constructor and
 * exposed through read-only properties.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    /// <summary>
    /// A text message to be logged, with its level.
    /// </summary>
    public class OnTextMessageEventArgs : System.EventArgs
    {
        /// <summary>
        /// Callers that omit the level get LogLevel.Info.
        /// </summary>
        public OnTextMessageEventArgs(string message, LogLevel level = LogLevel.Info, bool isStatus = false)
        {
            Message = message;
            MessageLogLevel = level;
        }

        public string Message { get; private set; }

        public LogLevel MessageLogLevel { get; private set; }
    }
}
