using System;
using System.Threading;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Core.Utility
{
    /// <summary>
    /// An <see cref="ITimer"/> over System.Threading.Timer whose callback can be swapped while it
    /// runs: each tick calls the Callback set at that moment.
    /// </summary>
    public class GalvazaTimer : ITimer
    {
        private readonly Timer _timer;
        private readonly object _state;

        /// <summary>
        /// Times are in milliseconds; Timeout.Infinite creates the timer stopped.
        /// </summary>
        public GalvazaTimer(TimerCallback callback, object state, int dueTime, int period)
        {
            Callback = callback;
            _state = state;
            _timer = new Timer(OnTick, null, dueTime, period);
        }

        public TimerCallback Callback { get; set; }

        public bool Change(int dueTime, int period)
        {
            return _timer.Change(dueTime, period);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        private void OnTick(object unused)
        {
            var callback = Callback;
            if (callback != null)
            {
                callback(_state);
            }
        }
    }
}
