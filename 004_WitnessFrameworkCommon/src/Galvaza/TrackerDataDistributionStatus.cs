/*
 * Carries one flag telling whether tracker data distribution is active.
 */
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    public class TrackerDataDistributionStatus : ITrackerDataDistributionStatus
    {
        public bool Active { get; set; }
    }
}
