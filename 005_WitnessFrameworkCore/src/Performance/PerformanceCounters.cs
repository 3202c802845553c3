/*
 * Times operations with a HighPerfTimer and feeds four Windows performance counters, creating
 * their category if it does not exist. Calls are meant to pair StartHiPerfTimer with
 * StopHiPerfTimer, which pushes the measured duration into the counters.
 * IncrementPerformanceTimers can also be called directly with a duration measured elsewhere. All
 * updates write to the instance named in the constructor.
 */
using System;
using System.Diagnostics;

namespace Witness.Framework.Core.Performance
{
    /// <summary>
    /// Wraps four counters in the category "Galvaza " + category; if creating or opening them
    /// fails, every method does nothing.
    /// </summary>
    public class PerformanceCounters
    {
        private readonly HighPerfTimer _highPerfTimer = new HighPerfTimer();
        private readonly bool _initialised;

        public PerformanceCounters(string category, string instance)
        {
            var categoryName = "Galvaza " + category;
            try
            {
                // Creating a category usually needs administrative rights. If this step or any
                // counter opening below fails, the catch leaves _initialised false.
                if (!PerformanceCounterCategory.Exists(categoryName))
                {
                    var counters = new CounterCreationDataCollection();

                    var totalCounters = new CounterCreationData("# Operations Processed", "Total number of operations processed", PerformanceCounterType.NumberOfItems32);
                    counters.Add(totalCounters);
                    var perSecondCounters = new CounterCreationData("# Operations/Sec", "Number of operations processed per sec", PerformanceCounterType.RateOfCountsPerSecond32);
                    counters.Add(perSecondCounters);
                    // An AverageTimer32 counter needs its AverageBase counter placed immediately
                    // after it in the collection, which is why these two are added in this order.
                    var averageCounters = new CounterCreationData("Average time to process an operation", "Average time to process an operation", PerformanceCounterType.AverageTimer32);
                    counters.Add(averageCounters);
                    var averageBaseCounters = new CounterCreationData("Average Base", "Average Base", PerformanceCounterType.AverageBase);
                    counters.Add(averageBaseCounters);

                    PerformanceCounterCategory.Create(categoryName, "", PerformanceCounterCategoryType.MultiInstance, counters);
                }

                // readOnly is false so the counters can be incremented.
                TotalOperations = new PerformanceCounter(categoryName, "# Operations Processed", instance, false);
                OperationsPerSecond = new PerformanceCounter(categoryName, "# Operations/Sec", instance, false);
                AverageOperations = new PerformanceCounter(categoryName, "Average time to process an operation", instance, false);
                Base = new PerformanceCounter(categoryName, "Average Base", instance, false);

                _initialised = true;
            }
            catch (Exception)
            {
                _initialised = false;
            }
        }

        private PerformanceCounter TotalOperations { get; set; }

        private PerformanceCounter OperationsPerSecond { get; set; }

        private PerformanceCounter AverageOperations { get; set; }

        private PerformanceCounter Base { get; set; }

        /// <summary>
        /// Not guarded by _initialised. When initialisation failed, the timer never runs and this
        /// returns 0.
        /// </summary>
        public long HiPerfTimerTickDuration { get { return _highPerfTimer.DurationInTicks; } }

        public void StartHiPerfTimer()
        {
            if (!_initialised)
                return;

            _highPerfTimer.Start();
        }

        public void StopHiPerfTimer()
        {
            if (!_initialised)
                return;

            _highPerfTimer.Stop();
            IncrementPerformanceTimers(_highPerfTimer.DurationInTicks);
        }

        public void IncrementPerformanceTimers(long duration)
        {
            if (!_initialised)
                return;

            TotalOperations.Increment();
            OperationsPerSecond.Increment();
            // The average shown is the sum of durations divided by the base count, so each
            // operation must add its duration here and add one to Base. For example, durations of
            // 100 and 300 ticks give a sum of 400 and a base of 2, so the average is 200 ticks,
            // which the counter converts to seconds.
            AverageOperations.IncrementBy(duration);
            Base.Increment();
        }
    }
}
