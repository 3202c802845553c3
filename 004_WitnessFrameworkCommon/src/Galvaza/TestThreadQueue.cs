/*
 * Implements the task-queue interface without a queue or thread: EnqueueTask runs WorkOnTask at
 * once on the caller's thread, ignores force and clear and returns true, while Start and Stop only
 * flip IsRunning.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    public class TestThreadQueue<T> : ITaskQueueThread<T> where T : class
    {
        public WorkOnTaskHandler<T> WorkOnTask { get; set; }
        public string Name { get; set; }
        public bool IsRunning { get; private set; }
        public bool IsWorkerActive { get; private set; }
        public int MaxQueueLength { get; set; }
        public bool Interrupted { get; private set; }
        public DateTime LastPosted { get; private set; }
        public bool UseTimeStamp { get; set; }
        public int TasksLeft { get; private set; }

        public void Clear()
        {
        }

        public void Start()
        {
            IsRunning = true;
        }

        public void Stop(bool wait)
        {
            IsRunning = false;
        }

        public bool EnqueueTask(T task, bool force = false, bool clear = false)
        {
            // WorkOnTask must be set first; a null handler throws here.
            WorkOnTask(task);
            return true;
        }
    }
}
