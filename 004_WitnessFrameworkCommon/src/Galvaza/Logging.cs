/*
 * Wraps an NLog logger and pushes each log call onto a TaskQueueThread, so callers only enqueue
 * and the queue's worker writes the entries. The constructor names the logger after the calling
 * type when no name is given. It also tries to register the Windows event log and points the NLog
 * target named eventLog at the default source. Each public call sets that target's source, then
 * enqueues a MessageData, which ProcessMessages routes to the plain or filtered writer. The
 * filtered writer tags repeats seen within FilterPeriod as duplicates and prunes its history every
 * CleardownPeriod.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NLog;
using NLog.Config;
using NLog.Targets;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using LogLevel = Witness.Framework.Interfaces.Enums.LogLevel;

namespace Witness.Framework.Common.Galvaza
{
    public class Logging : Logger, Framework.Interfaces.ILogging, IDisposable
    {
        private const string WitnessTitle = "Galvaza Witness";
        /// <summary>
        /// Keys are the logger name, level, message type and text joined together. Values are the
        /// UTC time that key was last written without the duplicate tag. Only the filtered writer
        /// reads, adds to or replaces this dictionary.
        /// </summary>
        private Dictionary<String, DateTime> _lastMessage = new Dictionary<string, DateTime>();
        /// <summary>
        /// MinValue means no cleardown has been timed yet; the first filtered message starts the
        /// clock.
        /// </summary>
        private DateTime _lastCleared = DateTime.MinValue;
        private readonly Logger _logger;
        private EventLogTarget _eventLog;
        private readonly String _defaultEventSource;

        public TimeSpan CleardownPeriod { private get; set; }
        public TimeSpan FilterPeriod { private get; set; }
        /// <summary>
        /// These are write-only from outside. FilteringEnabled is not set by the constructor, so it
        /// starts false and filtered calls write every message untagged until a caller turns it on.
        /// </summary>
        public Boolean FilteringEnabled { private get; set; }

        #region Constructor

        /// <summary>
        /// Frame 1 of the stack trace is the method that called this constructor, so a logger
        /// created inside a class Foo is named Foo. If that lookup throws, the event log title is
        /// used instead.
        /// </summary>
        public Logging(string logName = null, string defaultEventSource = WitnessTitle)
        {
            _defaultEventSource = defaultEventSource;
            if (string.IsNullOrEmpty(logName))
            {
                try
                {
                    var stackTrace = new StackTrace();
                    var fromType = stackTrace.GetFrame(1).GetMethod().DeclaringType;
                    if (fromType != null)
                    {
                        logName = fromType.Name;
                    }
                }
                catch (Exception)
                {
                    logName = WitnessTitle;
                }
            }

            // Creating an event source needs administrator rights, so any failure is written to
            // the existing log under the title where possible instead of being rethrown.
            if (!EventLog.Exists(WitnessTitle))
            {
                try
                {
                    EventLog.CreateEventSource(logName, WitnessTitle);
                    var event_Logs = new EventLog(WitnessTitle) { Source = logName };
                    // OverwriteAsNeeded with 0 retention days lets the log replace its oldest
                    // entries once it reaches the 2048 KB limit set next.
                    event_Logs.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
                    event_Logs.MaximumKilobytes = 2048;
                }
                catch (Exception ex)
                {
                    try
                    {
                        EventLog.WriteEntry(WitnessTitle, "Error creating Galvaza event log." + Environment.NewLine + ex.Message);
                    }
                    catch (Exception)
                    {
                        // The source cannot be registered without administrator rights either.
                    }
                }
            }

            //default to magic values of 5 seconds cleardown and 20 seconds filter interval
            FilterPeriod = TimeSpan.FromMilliseconds(20000);
            CleardownPeriod = TimeSpan.FromMilliseconds(5000);

            // If no configuration is loaded, or the target named eventLog is missing or is not an
            // EventLogTarget, _eventLog stays null and SetEventSource does nothing.
            if (LogManager.Configuration != null)
            {
                _eventLog = LogManager.Configuration.FindTargetByName("eventLog") as EventLogTarget;
            }

            SetEventSource(_defaultEventSource);

            if (logName != null)
            {
                // Colons become hyphens in the logger name, for example "Area:Module" becomes
                // "Area-Module".
                _logger = LogManager.GetLogger(logName.Replace(":", "-"));
            }

            // When NLog loads a new configuration, the eventLog target is looked up again, so
            // _eventLog follows the configuration NLog is using.
            LogManager.ConfigurationChanged += LogConfigChanged;

            // Every message passes through this queue, and ProcessMessages runs for each dequeued
            // item.
            _messageQueue = new TaskQueueThread<MessageData>
            {
                WorkOnTask = ProcessMessages,
                Name = "Logging Worker Queue: " + logName
            };
            _messageQueue.Start();
        }

        /// <summary>
        /// If the new configuration is null, the previous target reference is kept and only the
        /// source is reset.
        /// </summary>
        private void LogConfigChanged(object obj, LoggingConfigurationChangedEventArgs chgEvts)
        {
            if (chgEvts.NewConfiguration != null)
            {
                _eventLog = chgEvts.NewConfiguration.FindTargetByName("eventLog") as EventLogTarget;
            }

            SetEventSource(_defaultEventSource);
        }

        /// <summary>
        /// The source is set on the shared target, so it applies to whatever that target writes
        /// next. A missing source is registered under the Galvaza Witness log.
        /// </summary>
        private void SetEventSource(String source)
        {
            if (_eventLog == null)
            {
                return;
            }

            _eventLog.Source = source;
            if (!EventLog.SourceExists(source))
            {
                EventLog.CreateEventSource(source, WitnessTitle);
            }
        }

        /// <summary>
        /// Null items are skipped; otherwise UseFilter picks the filtered or plain writer.
        /// </summary>
        private void ProcessMessages(MessageData msg)
        {
            if (msg == null)
                return;

            if (msg.UseFilter)
            {
                LogWithFilter(msg);
            }
            else
            {
                Log(msg);
            }
        }

        /// <summary>
        /// Queues an unfiltered message; MessageData stamps it with the current UTC time.
        /// </summary>
        private void Log(LogLevel level, string msg, LogMessageType type, object messageSource)
        {
            _messageQueue.EnqueueTask(new MessageData(level, msg, type, messageSource));
        }

        /// <summary>
        /// Queues the same data with UseFilter set, so the worker applies duplicate tagging when it
        /// writes the message.
        /// </summary>
        private void LogWithFilter(LogLevel level, string msg, LogMessageType type, object messageSource)
        {
            _messageQueue.EnqueueTask(new MessageData(level, msg, type, messageSource, true));
        }

        #endregion

        #region private methods

        private void Log(MessageData msg)
        {
            // A string source is logged as it is. Any other object is logged by its type's full
            // name, so passing this from a class logs its namespace-qualified class name.
            var thisMsgSource = msg.MessageSource as string;

            var messageSource = thisMsgSource ?? msg.MessageSource.GetType().FullName;

            // The level is mapped to NLog by ordinal, so the Witness LogLevel values must line up
            // with NLog's ordinals, which run from Trace at 0 to Off at 6.
            var logEvent = new LogEventInfo(NLog.LogLevel.FromOrdinal((int)msg.Level), _logger.Name, msg.Msg);
            logEvent.Properties.Add("messageType", msg.MessageType);
            logEvent.Properties.Add("messageSource", messageSource);
            // Raised is the UTC enqueue time, unless the caller passed its own time to the
            // overload that takes msgRaised.
            logEvent.Properties.Add("messageRaised", msg.Raised.ToString("yyyy-MM-dd hh:mm:ss.ffff"));
            _logger.Log(logEvent);
        }

        private void LogWithFilter(MessageData msg)
        {
            var thisMsgSource = msg.MessageSource as string;

            var messageSource = thisMsgSource ?? msg.MessageSource.GetType().FullName;

            // The parts are joined with no separator. For example, logger Foo, level Info, type
            // Status and text "hi" give the key "FooInfoStatushi".
            var logString = _logger.Name + msg.Level + msg.MessageType + msg.Msg;

            var logEvent = new LogEventInfo(NLog.LogLevel.FromOrdinal((int)msg.Level), _logger.Name, msg.Msg);

            // Unlike the plain writer, the filtered writer adds no messageRaised property.
            logEvent.Properties.Add("messageType", msg.MessageType);
            logEvent.Properties.Add("messageSource", messageSource);

            //if intervals are not enabled, just write it
            if (!FilteringEnabled)
            {
                _logger.Log(logEvent);
                return;
            }

            //does the message source and type exist in
            //the dictionary. Prevents spamming the logs

            //if string is not in dictionary, add it then write the message
            if (_lastMessage.ContainsKey(logString) == false)
            {
                // The first time a key is seen, its time is recorded and the message is written
                // untagged.
                _lastMessage.Add(logString, DateTime.UtcNow);
            }
            else
            {
                //if string is in dictionary, check when
                //when it was updated before writing the message
                var updated = (_lastMessage[logString]);
                // Example with a FilterPeriod of 20 s: a repeat 15 s after the recorded time is
                // tagged and leaves that time unchanged, so repeats stay tagged until more than 20
                // s after the last untagged write. A repeat 25 s later is written plainly and
                // resets the time.
                var timeNow = DateTime.UtcNow;
                var diff = timeNow.Subtract(updated);

                //if the message timestamp is within the previous timeinterval
                //mark it as a duplicate
                if (diff.TotalMilliseconds > FilterPeriod.TotalMilliseconds)
                {
                    //not de-spammed, so update message timestamp and write it
                    _lastMessage[logString] = DateTime.UtcNow;
                }
                else
                {
                    //message has been de-spammed so mark it as a duplicate
                    logEvent.Message += " **duplicate**";
                }
            }

            // Tagged duplicates are still written; the filter only marks them.
            _logger.Log(logEvent);

            //clear message log based on cleardown period
            //if you never write the same message it will pile up
            //this clears out those messages
            if (_lastCleared == DateTime.MinValue)
            {
                // The first filtered write only starts the cleardown clock and removes nothing.
                _lastCleared = DateTime.UtcNow;
            }
            else
            {
                var now = DateTime.UtcNow;
                var diff = now.Subtract(_lastCleared);
                // With the defaults, this runs at most once every 5 s. The dictionary is rebuilt
                // keeping only keys whose last untagged write is less than 20 s old. Older keys
                // would in most cases be written plainly on their next repeat anyway.
                if (diff.TotalMilliseconds > CleardownPeriod.TotalMilliseconds)
                {
                    var withTimeInformation = _lastMessage.Select(pair => new { pair, lastMsg = pair.Value });

                    var isInTimeframe =
                        withTimeInformation.Where(
                            t =>
                            {
                                var timeNow = DateTime.UtcNow;
                                var timeDiff = timeNow.Subtract(t.lastMsg);

                                return timeDiff.TotalMilliseconds < FilterPeriod.TotalMilliseconds;
                            });

                    // ToDictionary builds a new dictionary that replaces the field, so the old one
                    // is never changed while it is being enumerated.
                    var cleanedOutOldMessages = isInTimeframe.Select(t => t.pair).ToDictionary(pair => pair.Key, pair => pair.Value);

                    _lastMessage = cleanedOutOldMessages;

                    _lastCleared = DateTime.UtcNow;
                }
            }
        }
        #endregion

        #region Interface methods

        #region Log Action Only

        /// <summary>
        /// The caller's msgRaised replaces the enqueue time; the plain writer logs it as
        /// messageRaised.
        /// </summary>
        public void Log(LogLevel level, LogMessageType type, object messageSource, string msg, DateTime msgRaised)
        {
            SetEventSource(_defaultEventSource);
            _messageQueue.EnqueueTask(new MessageData(level, msg, type, messageSource) { Raised = msgRaised });
        }

        public void Log(LogLevel level, LogMessageType type, object messageSource, string msg)
        {
            SetEventSource(_defaultEventSource);
            Log(level, msg, type, messageSource);
        }

        public void Log(LogLevel level, LogMessageType type, object messageSource, string eventLogSource, string msg)
        {
            // The source stays switched on the shared target until a later call sets it again, and
            // most overloads set it back to the default.
            SetEventSource(eventLogSource);
            Log(level, msg, type, messageSource);
        }

        #endregion

        #region Filtered log actions

        /// <summary>
        /// Filtered calls use the same queue; duplicate tagging happens on the worker when the
        /// message is written.
        /// </summary>
        public void LogWithFilter(LogLevel level, LogMessageType type, object messageSource, string msg)
        {
            SetEventSource(_defaultEventSource);
            LogWithFilter(level, msg, type, messageSource);
        }

        public void LogWithFilter(LogLevel level, LogMessageType type, object messageSource, string eventLogSource, string msg)
        {
            SetEventSource(eventLogSource);
            LogWithFilter(level, msg, type, messageSource);
        }

        #endregion

        #endregion

        #region Dispose Methods

        private bool _disposed;
        /// <summary>
        /// Created and started in the constructor, and stopped in Dispose.
        /// </summary>
        private readonly TaskQueueThread<MessageData> _messageQueue;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs once; any later call returns at the _disposed check.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (this._disposed)
            {
                return;
            }

            if (disposing)
            {
                // Stops the worker queue once the messages still waiting in it have been written.
                _messageQueue.Stop(true);
            }

            this._disposed = true;
            GC.Collect();
        }

        #endregion

        #region Nested class MessageData

        /// <summary>
        /// Every property except Raised is fixed at construction; the public overload that takes
        /// msgRaised sets Raised after construction.
        /// </summary>
        private class MessageData
        {
            public LogLevel Level { get; private set; }
            public object MessageSource { get; private set; }
            public LogMessageType MessageType { get; private set; }
            public String Msg { get; private set; }
            public Boolean UseFilter { get; private set; }
            public DateTime Raised { get; set; }

            public MessageData(LogLevel level, string msg, LogMessageType type, object messageSource, Boolean useFilter = false)
            {
                Level = level;
                MessageSource = messageSource;
                MessageType = type;
                Msg = msg;
                UseFilter = useFilter;
                // The default is the UTC time of enqueueing, not of writing, so delay in the queue
                // does not shift the logged time.
                Raised = DateTime.UtcNow;
            }
        }

        #endregion
    }
}
