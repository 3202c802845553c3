/*
 * Keeps the current set of confirmed tracks, keyed by UniqueId. Add queues each track for a worker
 * thread, which inserts or replaces confirmed tracks, removes dropped ones and records each
 * track's latency in a performance counter. Separately, a timer removes tracks whose RecordedTime
 * is older than ExpireTime. Start must run first, because it creates the worker and arms the
 * timer.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Performance;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Canary.Common.Common
{
    public class TrackHandler : ConcurrentDictionary<Guid, ITrack>, ICanaryTrackHandler
    {
        /// <summary>
        /// Both values are in milliseconds. SweepTime is read once when Start creates the timer,
        /// and ExpireTime is read on each sweep; for example, ExpireTime 5000 removes tracks
        /// recorded at least 5 s before the sweep.
        /// </summary>
        public int SweepTime { get; set; }
        public int ExpireTime { get; set; }

        private readonly PerformanceCounters _performanceCounter = new PerformanceCounters("Canary Track Handler", "Canary");
        private Timer _sweepTimer;
        private TaskQueueThread<ITrack> _trackInputWorker;

        public TrackHandler()
        {
            _sweepTimer = new Timer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// If this is called before Start, there is no worker yet and the track is discarded
        /// without notice.
        /// </summary>
        public void Add(ITrack track)
        {
            if (_trackInputWorker != null)
            {
                _trackInputWorker.EnqueueTask(track, false, false);
            }
        }

        private void ProcessIncomingTracks(ITrack track)
        {

            if (track.Status == TrackStatus.Confirmed)
            {
                AddOrUpdate(track.UniqueId, track, (key, existingVal) => track);
            }
            else if (track.Status == TrackStatus.Dropped)
            {
                // TryRemove sets track to null when the id was not present, so a drop for an
                // unknown track is not timed.
                TryRemove(track.UniqueId, out track);
            }

            if (track != null)
            {
                _performanceCounter.IncrementPerformanceTimers(Stopwatch.GetTimestamp() - track.CreatedTickCount);
            }
        }

        public void Start()
        {
            _trackInputWorker = new TaskQueueThread<ITrack>
            {
                WorkOnTask = ProcessIncomingTracks
            };
            _trackInputWorker.Start();
            _sweepTimer = new Timer(OnTimer, null, SweepTime, SweepTime);
            ReportMessage(this, "Track Handler started.");
        }

        public void Stop()
        {
            _sweepTimer.Dispose();
            if (_trackInputWorker != null)
            {
                _trackInputWorker.Stop(false);
            }
            ReportMessage(this, "Track Handler stopped.");
        }

        private void OnTimer(object state)
        {
            // RecordedTime is compared against the current UTC time minus ExpireTime, and the
            // matches are collected into an array before any removal.
            var sweepList = Values.Where(t => t.RecordedTime <= DateTime.UtcNow.Add(-TimeSpan.FromMilliseconds(ExpireTime)))
                .ToArray();
            foreach (var track in sweepList)
            {
                ITrack t;
                TryRemove(track.UniqueId, out t);
            }
        }

        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        private void ReportMessage(object sender, string msg)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(sender, new OnTextMessageEventArgs(msg, LogLevel.Info));
            }
        }

    }
}
