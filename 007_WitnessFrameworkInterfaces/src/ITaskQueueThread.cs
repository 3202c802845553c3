namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Defines the interface for a task queue
    ///
    /// A fast queue for processing tasks in a separate thread that also provides
    /// a buffer of tasks to process prior to processing to be run. A worker
    /// thread takes a task from the queue and passes it to WorkOnTask to be
    /// actioned.
    /// 
    /// when specifying the clear parameter, the entire queue is cleared once the first object is set, 
    /// if you're adding several objects at once pass it in the last one
    /// </summary>
    public interface ITaskQueueThread<T>
        where T : class
    {
        /// <summary>
        /// Callback the worker thread runs for each task taken off the queue; it must be set before
        /// tasks are processed.
        /// </summary>
        WorkOnTaskHandler<T> WorkOnTask { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is running.
        /// </summary>
        /// <value><c>true</c> if this instance is running; otherwise, <c>false</c>.</value>
        bool IsRunning { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is worker active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is worker active; otherwise, <c>false</c>.
        /// </value>
        bool IsWorkerActive { get; }

        /// <summary>
        /// Clear the current queue state and restart in one safe operation
        /// </summary>
        void Clear();

        /// <summary>
        /// Gets or sets the length of the max queue.
        /// </summary>
        /// <value>The length of the max queue.</value>
        int MaxQueueLength { get; set; }

        /// <summary>
        /// True when the last stop broke off processing before the queue was empty.
        /// </summary>
        bool Interrupted { get; }

        /// <summary>
        /// Gets or sets the last posted.
        /// </summary>
        /// <value>The last posted.</value>
        System.DateTime LastPosted { get; }

        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start();

        /// <summary>
        /// Stop queue until current iteration finishes if we aren't waiting
        /// </summary>
        /// <param name="wait">if set to <c>true</c> [wait].</param>
        void Stop(bool wait);

        /// <summary>
        /// Enqueues a task - and triggers the worker thread to execute the task
        /// </summary>
        /// <param name="task">The task that contains information about the task being done</param>
        /// <param name="force">if set to <c>true</c> force the task to be added at the top of the stack</param>
        /// <param name="clear">if set to <c>true</c> [clear] the existing queue before inserting the new task at the head of the queue</param>
        bool EnqueueTask(T task, bool force = false, bool clear = false);

        /// <summary>
        /// Option to use timestamp in queue after clear to determine if enQueue should proceed.
        /// Useful for when queue is cleared -  this prevents out of order queue processing. 
        /// </summary>
        bool UseTimeStamp { get; set; }

        /// <summary>
        /// Number of tasks still waiting in the queue.
        /// </summary>
        int TasksLeft { get; }
    }
}
