using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Plugin.ICD002Interface.ICD002;
using Witness.Plugin.ICD002Interface.Interface;
using EventArgs = Witness.Framework.Interfaces.EventArgs.OnTextMessageEventArgs;

namespace Witness.Plugin.ICD002Interface
{
    /// <summary>
    /// The dictionary holds only messages awaiting a response, keyed by message id. Every queued
    /// message is also handed to a worker that raises OnMessageReady. All dictionary access goes
    /// under _lockQueue.
    /// </summary>
    public class OutgoingMessageQueue : Dictionary<Guid, QueuedMessage>, IOutgoingMessageQueue
    {
        public event EventHandler<MessageReadyEventArgs> OnMessageReady;
        private readonly int _timeout; //seconds
        private readonly int _checkInterval;
        private readonly Timer _timer;
        private readonly TaskQueueThread<QueuedMessage> _outputDataWorker;
        private readonly int _maxAttempts;
        private readonly object _lockQueue = new object();

        public OutgoingMessageQueue(int timeout, int checkInterval, int maxAttempts)
        {
            _timeout = timeout;
            _checkInterval = checkInterval;
            _maxAttempts = maxAttempts;
            // Created stopped; Start arms it.
            _timer = new Timer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
            _outputDataWorker = new TaskQueueThread<QueuedMessage>
            {
                WorkOnTask = ProcessOutgoingMessages
            };
        }

        public void QueueMessage(Guid id, XDocument data, bool waitForResponse = false)
        {
            // Messages queued before Start or after Stop are dropped.
            if (!_outputDataWorker.IsRunning) 
                return;
            //Queue for sending
            var item = new QueuedMessage(id, data);
            // Only messages that need a response are tracked. A new message with the same id
            // replaces the tracked one, so its attempt count restarts at zero.
            if (waitForResponse)
            {
                lock (_lockQueue)
                {
                    //Add to the queue, so we know the message was sent and response must be received.
                    if (ContainsKey(id))
                        this[id] = item; //replace existing because they have the same key.
                    else
                        this.Add(id, item);
                }
                ReportMessage("Alarm ID: " + id + " has been queued and requires a response.");
            }
            _outputDataWorker.EnqueueTask(item, false, false);
        }

        public void CheckResponse(ICD002.AlarmAcceptedReport response)
        {
            if (response == null) 
                return;

            //Look up the message id in the queue
            lock (_lockQueue)
            {
                //If present remove it
                if (ContainsKey(response.UniqueId))
                {
                    // Removing the message stops the timer from resending it.
                    Remove(response.UniqueId);
                    ReportMessage("Message ID: " + response.UniqueId + " has been accepted.");
                    return;
                }
            }

            ReportMessage("Message ID: " + response.UniqueId + " not accepted, it could not be found in the queue.");
        }

        public bool ClearAlarm(ICD002.ClearedReport report)
        {
            if (report == null) 
                return false;

            lock (_lockQueue)
            {
                //If present remove it. An alarm the worker has not sent yet is cancelled, so it needs
                //no clear report: one already sent is dropped but still gets the clear.
                QueuedMessage queued;
                if (TryGetValue(report.UniqueId, out queued))
                {
                    Remove(report.UniqueId);
                    ReportMessage("Alarm ID: " + report.UniqueId + " has been cleared and removed from the queue.");
                    // LastSent stays MinValue until the worker first sends. The method returns
                    // true only when the alarm was cancelled before being sent.
                    queued.Cancelled = queued.LastSent == DateTime.MinValue;
                    return queued.Cancelled;
                }
            }
            return false;
        }

        public event EventHandler<Framework.Interfaces.EventArgs.OnTextMessageEventArgs> OnReportMessage;
        public void Start()
        {
            // Start forgets any messages that were being tracked.
            Clear();
            _outputDataWorker.Start();
            _timer.Change(_checkInterval, _checkInterval);
        }

        public void Stop()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
            _outputDataWorker.Stop(true);
        }

        private void OnTimer(object state)
        {
            //Get these under the lock, otherwise we cannot modify the queue while iterating on
            //a mutable collection.
            List<QueuedMessage> timedOutMessages;
            lock (_lockQueue)
            {
                // Messages never sent are skipped because the worker still holds them. With
                // _timeout 30, a message becomes due on the first tick at least 30 s after its
                // last send.
                timedOutMessages = Values.Where(m => m.LastSent != DateTime.MinValue && m.LastSent.AddSeconds(_timeout) <= DateTime.UtcNow).ToList();
                //Stamped now, or the next ticks (every _checkInterval ms) queue the same message
                //again before the worker has sent it.
                timedOutMessages.ForEach(m => m.LastSent = DateTime.UtcNow);
            }

            foreach (var message in timedOutMessages)
            { 
                //Has it exceeded maximum send attempts, then may need to remove it
                if (_maxAttempts > 0 && message.Attempts >= _maxAttempts)
                {
                    lock (_lockQueue)
                    {
                        Remove(message.MessageId);
                    }
                    ReportMessage("Message ID: " + message.MessageId + " has been removed from the queue after " + _maxAttempts + " failed attempts to send.");
                }
                else //order it for sending
                    _outputDataWorker.EnqueueTask(message, false, false);
            }
        }

        private void ProcessOutgoingMessages(QueuedMessage item)
        {
            //Stamped under the lock ClearAlarm tests it in, so an alarm is either sent or cancelled.
            lock (_lockQueue)
            {
                if (item.Cancelled)
                    return;
                item.LastSent = DateTime.UtcNow;
            }
            //Send now
            if (OnMessageReady != null)
                OnMessageReady(this, new MessageReadyEventArgs(item.MessageId, item.Message));
            //increment attempt count
            item.Attempts++;
        }

        private void ReportMessage(string message)
        {
            if (OnReportMessage != null)
                OnReportMessage(this, new EventArgs(message));
        }
    }

    public class QueuedMessage
    {
        public DateTime LastSent { get; set; }
        public int Attempts { get; set; }
        /// <summary>
        /// Set when the alarm was cleared before it was sent, so it is not sent at all.
        /// </summary>
        public bool Cancelled { get; set; }

        public QueuedMessage(Guid id, XDocument message)
        {
            Message = message;
            MessageId = id;
        }
        public Guid MessageId { get; private set; }
        public XDocument Message { get; private set; }
    }

    public class MessageReadyEventArgs : System.EventArgs
    {
        public Guid MessageId { get; private set; }
        public XDocument Data { get; private set; }
        public MessageReadyEventArgs(Guid id,XDocument data)
        {
            MessageId = id;
            Data = data;
        }
    }
}
