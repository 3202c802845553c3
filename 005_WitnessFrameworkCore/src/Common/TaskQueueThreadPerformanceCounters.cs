/*
 * Creates, if absent, a multi-instance Windows performance counter category named "Galvaza " plus
 * the given category, with five counters. It then opens four of them in writable mode for one
 * instance. Each IncrementPerformanceTimers call counts one processed operation and adds one
 * sample of queue length. Monitoring tools derive the per-second rate and the average queue length
 * from these values.
 */
using System.Diagnostics;
using Witness.Framework.Core.Utility;

namespace Witness.Framework.Core.Common
{
  public class TaskQueueThreadPerformanceCounters 
  {
    private PerformanceCounter OperationsPerSecond { get; set; }
    private PerformanceCounter Capacity { get; set; }
    private PerformanceCounter CapacityBase { get; set; }
    private PerformanceCounter Base { get; set; }

    public TaskQueueThreadPerformanceCounters(string category, string instance)
    {
      var categoryName = "Galvaza " + category;

      // Creating a category needs administrative rights; when the category already exists it is
      // used as is, and no counters are added to it.
      if (!PerformanceCounterCategory.Exists(categoryName))
      {
        CounterCreationDataCollection counterDataCollection = new CounterCreationDataCollection();

        CounterCreationData opsPerSecondCounter = new CounterCreationData("# Operations/Sec", "Number of operations processed per sec", PerformanceCounterType.RateOfCountsPerSecond32);
        counterDataCollection.Add(opsPerSecondCounter);

        CounterCreationData avgTimerCounter = new CounterCreationData("Average time to process an operation", "Average time to process an operation", PerformanceCounterType.AverageTimer32);
        counterDataCollection.Add(avgTimerCounter);

        // Each AverageBase counter must come directly after the average counter it divides, so the
        // order of these adds matters.
        CounterCreationData avgBaseCounter = new CounterCreationData("Average Base", "Average Base", PerformanceCounterType.AverageBase);
        counterDataCollection.Add(avgBaseCounter);

        CounterCreationData capacityCounter = new CounterCreationData("Average capacity of queue", "Average capacity of queue", PerformanceCounterType.AverageCount64);
        counterDataCollection.Add(capacityCounter);

        CounterCreationData capacityBaseCounter = new CounterCreationData("Average Capacity Base", "Average Capacity Base", PerformanceCounterType.AverageBase);
        counterDataCollection.Add(capacityBaseCounter);

        // Multi-instance lets each queue report under its own instance name in a shared category.
        PerformanceCounterCategory.Create(categoryName, "", PerformanceCounterCategoryType.MultiInstance, counterDataCollection);
      }

      OperationsPerSecond = new PerformanceCounter(categoryName, "# Operations/Sec", instance, false );
      Capacity = new PerformanceCounter(categoryName, "Average capacity of queue", instance, false);
      CapacityBase = new PerformanceCounter(categoryName, "Average Capacity Base", instance, false);
      Base = new PerformanceCounter(categoryName, "Average Base", instance, false);
    }

    public void IncrementPerformanceTimers(int capacity)
    {
      OperationsPerSecond.Increment();
      // Average capacity is this sum divided by CapacityBase: samples of 10 and 20 give 30 over 2,
      // an average of 15.
      Capacity.IncrementBy(capacity);
      CapacityBase.Increment();
      Base.Increment();
    }
  }
}
