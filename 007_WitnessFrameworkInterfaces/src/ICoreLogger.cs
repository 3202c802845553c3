/*
 * Logging contract with three Log overloads: a basic one, one that also takes the time the message
 * was raised, and one that adds an event log source name before the message.
 */
using Witness.Framework.Interfaces.Enums;
using System;
namespace Witness.Framework.Interfaces
{
    public interface ICoreLogger
    {
        void Log(LogLevel level, LogMessageType type, object messageSource, string msg, DateTime msgRaised);

        void Log(LogLevel level, LogMessageType type, object messageSource, string msg);

        void Log(LogLevel level, LogMessageType type, object messageSource, string eventLogSource, string msg);        
    }
}
