/*
 * Keeps one current track per TrackId and gives each track a Guid that stays the same across
 * updates. Add queues tracks onto a worker whose task is ProcessOutgoingTracks, which updates the
 * shared dictionary and raises OnNewTrackProcessed for each track. A timer sweeps the same
 * dictionary every second and silently drops tracks that have not been recorded for four seconds.
 * Start must be called before Add has any effect.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

using Witness.Framework.Common.Interfaces;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common
{
	public class TrackerTrackHandler : ITrackerTrackHandler
	{
		const int SweepTime = 1000;
		const int ExpireTime = 4000;

		private readonly ConcurrentDictionary<int, ITrack> _tracks;
		private readonly ITaskQueueThread<ITrack> _trackOutputWorker;
		private readonly Witness.Framework.Interfaces.Common.ITimer _sweepTimer;

	    public event EventHandler<OnNewTrackEventArgs> OnNewTrackProcessed;


		public TrackerTrackHandler()
		{
			_tracks = new ConcurrentDictionary<int, ITrack>();
			_trackOutputWorker = new TaskQueueThread<ITrack>
			{
				WorkOnTask = ProcessOutgoingTracks,
				Name = "TrackerOutgoingQueue",
			};
			// Both timer periods are Infinite, so no sweep runs until Start.
			_sweepTimer = new GalvazaTimer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
		}

		/// <summary>
		/// Takes an injected worker, timer and optional dictionary, then points their callbacks and
		/// the worker name at this handler.
		/// </summary>
		public TrackerTrackHandler(ITaskQueueThread<ITrack> trackOutputWorker, Witness.Framework.Interfaces.Common.ITimer testTimer, ConcurrentDictionary<int, ITrack> tracks = null)
		{
			_tracks = tracks ?? new ConcurrentDictionary<int, ITrack>();
			_trackOutputWorker = trackOutputWorker;
			_trackOutputWorker.WorkOnTask = ProcessOutgoingTracks;
			_trackOutputWorker.Name = "TrackerOutgoingQueue";
			_sweepTimer = testTimer;
			_sweepTimer.Callback = OnTimer;
		}

		public void Add(ITrack track)
		{
			// Tracks added while the worker is not running are dropped without notice.
			if (_trackOutputWorker.IsRunning)
			{
				_trackOutputWorker.EnqueueTask(track);
			}
		}

		public void Start()
		{
			_trackOutputWorker.Start();
			_sweepTimer.Change(SweepTime, SweepTime);
		}

		public void Stop()
		{
			_sweepTimer.Change(Timeout.Infinite, Timeout.Infinite);
			_trackOutputWorker.Stop(false);
			// After Stop, all stored Guids are forgotten, so a later track with an old TrackId
			// receives a new Guid.
			_tracks.Clear();
		}

		private void ProcessOutgoingTracks(ITrack track)
		{
			ITrack removed;
			// An expired track leaves the dictionary but inherits the stored Guid, so subscribers
			// can match the expiry to earlier updates. If no entry is stored, the track keeps its
			// own UniqueId.
			if (track.Status == TrackStatus.Expired)
			{
				if (_tracks.TryRemove(track.TrackId, out removed))
				{
					track.UniqueId = removed.UniqueId;
				}
			}
			else
			{
				ITrack existTrack;
				// Entries are keyed by TrackId alone. An update replaces the stored instance while
				// carrying the first Guid forward.
				if (_tracks.TryGetValue(track.TrackId, out existTrack))
				{
					track.UniqueId = existTrack.UniqueId;
					_tracks[track.TrackId] = track;
				}
				else
				{
					track.UniqueId = Guid.NewGuid();
					_tracks.TryAdd(track.TrackId, track);
				}
			}

			if (OnNewTrackProcessed != null)
			{
			    OnNewTrackProcessed(this, new OnNewTrackEventArgs(track));
			}
		}

		private void OnTimer(object state)
		{
			// A track is removed once its RecordedTime is 4000 ms or more before UtcNow, so
			// RecordedTime is treated as UTC. With a 1000 ms sweep, a track lasts roughly 4 to 5 s
			// after its last update: one recorded 4.5 s ago goes, one recorded 3.9 s ago stays. No
			// event is raised, and a later update with that TrackId gets a new Guid.
			var toRemove = _tracks.Values.Where(t => t.RecordedTime <= DateTime.UtcNow.Add(-TimeSpan.FromMilliseconds(ExpireTime))).ToArray();
			foreach (var track in toRemove)
			{
				ITrack removed;
				_tracks.TryRemove(track.TrackId, out removed);
			}
		}
	}
}
