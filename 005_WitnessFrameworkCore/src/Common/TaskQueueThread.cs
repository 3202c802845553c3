/*
 * Runs one background worker that takes tasks from a bounded FIFO queue and hands each to
 * WorkOnTask. Producers call EnqueueTask, which adds under _locker and pulses the worker. The
 * worker waits on the same lock while the queue is empty. A null task is the stop sentinel, so
 * Stop enqueues null rather than ending the thread directly. Set Name before Start so performance
 * counters can be created for the queue.
 */
using
  System;
using
  System.Collections.Generic;
using
  System.Diagnostics;
using
  System.Threading;
using
  Witness.Framework.Core.Utility;
using
  Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Common
{
  public class TaskQueueThread<T> : IDisposable, ITaskQueueThread<T> where T : class
  {
    private readonly Queue<T> _tasks;
    private readonly object _locker = new object();
    private string _threadName = "TaskQueueThread-" + typeof(T).Name;
    private bool _disposed;
    private bool _interrupted;
    private bool _stopping;
    private Thread _worker;
    private TaskQueueThreadPerformanceCounters _queueCapacityPerformanceCounters;

    public TaskQueueThread()
    {
      _worker = new Thread(WorkEngine) { IsBackground = true };
      MaxQueueLength = 5000;
      _tasks = new Queue<T>(MaxQueueLength);
    }

    /// <summary>
    /// Chains to the default constructor, then replaces its 5000-slot queue and its thread with
    /// fresh ones sized to maxQueueLength.
    /// </summary>
    public TaskQueueThread(int maxQueueLength): this()
    {
      _worker = new Thread(WorkEngine) { IsBackground = true };
      MaxQueueLength = maxQueueLength;
      _tasks = new Queue<T>(MaxQueueLength);
    }

    public TaskQueueThread(ThreadPriority priority): this()
    {
      _worker.Priority = priority;
    }

    public WorkOnTaskHandler<T> WorkOnTask { get; set; }

    public string Name
    {
      get
      {
        return _threadName;
      }

      // A thread's name can be set only once, so the worker is renamed only while still unnamed;
      // Start applies the stored name later otherwise.
      set
      {
        _threadName = value;
        if (_worker != null && _worker.Name == null)
          _worker.Name = value;
      }
    }

    public bool IsRunning
    {
      get
      {
        return _worker != null && !_interrupted && _worker.IsAlive;
      } 
    }

    public bool IsWorkerActive
    {
        get
        {
            // Exact equality with WaitSleepJoin|Background means a background worker blocked,
            // typically in Monitor.Wait for a task, so an idle worker reports false.
            return _worker != null && !_interrupted && _worker.IsAlive && _worker.ThreadState != (System.Threading.ThreadState.WaitSleepJoin | System.Threading.ThreadState.Background);
        }
    }

    public int MaxQueueLength { get; set; }

    public bool Interrupted
    {
      get{ return _interrupted; }
    }

    public DateTime LastPosted { get; private set; }

    public bool UseTimeStamp { get; set; }

    private void WorkEngine()
    {
      try
      {
        while(true)
        {
          T task;
          lock (_locker)
          {
            while(_tasks == null || _tasks.Count == 0)
            {
              Monitor.Wait(_locker);
            }
            task = _tasks.Dequeue();
            if (_queueCapacityPerformanceCounters != null)
            {
              _queueCapacityPerformanceCounters.IncrementPerformanceTimers(_tasks.Count);
            }
          }

          // A null entry is the sentinel from Stop and ends the thread.
          if (task == null)
          {
            return;
          }

          // The task runs outside the lock, so producers can keep enqueuing while it is processed.
          if (WorkOnTask != null)
          {
            WorkOnTask(task);
          }
        }
      }
      catch (ThreadInterruptedException)
      {
        _interrupted = true;
      }      
    }

    private void Dispose(bool disposing)
    {
      if (_disposed)
        return;
      if (disposing)
      {
        if (_worker != null && _worker.IsAlive)
          _worker.Abort();
        GC.Collect();
      }

      _disposed = true;
    }

    public void Dispose()
    {
      Stop(false);
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    public void Start()
    {
      _stopping = false;

      if (_worker == null)
      {
        _worker = new Thread(WorkEngine) { IsBackground = true, Name = _threadName };
      }

      if (_worker.Name == null)
      {
        _worker.Name = _threadName;
      }

      // Counters are created only with administrator access and a custom name; "RadarQueue" gives
      // category "Galvaza RadarQueue", instance "Capacity".
      if (Utility.Utility.HasAdministratorAccess() && !_worker.Name.StartsWith("TaskQueueThread-"))
      {
        _queueCapacityPerformanceCounters = new TaskQueueThreadPerformanceCounters(_worker.Name, "Capacity");
      }

      if (!_worker.IsAlive)
      {
        _worker.Start();
      }
    }

    public void Stop(bool wait)
    {
      if (_worker != null && _worker.IsAlive)
      {
        // The sentinel is forced past a full queue and must go in before _stopping is set, since
        // EnqueueTask ignores tasks once stopping. A waiting stop keeps pending tasks ahead of it
        // so they still run before Join returns; a non-waiting stop clears them first.
        EnqueueTask(null, true, !wait);
        _stopping = true;
        _interrupted = !wait;
        if (wait)
          _worker.Join();
        else
        {
          if (_worker.ThreadState == System.Threading.ThreadState.WaitSleepJoin)          
            _worker.Interrupt();
        }
      }
      // The old thread is dropped so the next Start builds a new one, because a finished thread
      // cannot be restarted.
      _worker = null;
      _interrupted = false;
    }

    public void Clear()
    {
      lock (_locker)
      {
        _tasks.Clear();
      }
    }

    public int TasksLeft
    {
      get 
      {
        lock (_locker)
        {
          return _tasks.Count;
        }
      }
    }

    public bool EnqueueTask(T task, bool force = false, bool clear = false)
    {
      // While stopping, the task is silently dropped yet true is returned.
      if (_tasks == null || _stopping)
        return true;

      // With MaxQueueLength 5000 and 5000 queued, returns false unless force is set.
      if (_tasks.Count >= MaxQueueLength && !force)
      {
        return false;
      }
           
      if (UseTimeStamp)
        LastPosted = DateTime.UtcNow;

      lock (_locker)
      {
        if (clear)
          _tasks.Clear();
        _tasks.Enqueue(task);
        Monitor.Pulse(_locker);
      }

      return true;
    }
  }
}
