/*
 * Measures an interval in Stopwatch timestamp ticks. DurationInTicks is Stop's timestamp minus
 * Start's, so calling Start again without Stop gives a negative value.
 */
using System.Diagnostics;
using System.Threading;

namespace Witness.Framework.Core.Performance
{
    public class HighPerfTimer
    {
        private long _startTime;
        private long _stopTime;

        public HighPerfTimer()
        {
            _startTime = 0;
            _stopTime = 0;
        }

        public void Start()
        {
            // lets do this just in case we will next be preempted
            Thread.Sleep(0);
            _startTime = Stopwatch.GetTimestamp();
        }

        public void Stop()
        {
            _stopTime = Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// These are Stopwatch.Frequency units, not TimeSpan ticks.
        /// </summary>
        public long DurationInTicks
        {
            get { return _stopTime - _startTime; }
        }
    }
}
