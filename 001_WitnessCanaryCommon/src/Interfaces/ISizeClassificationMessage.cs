/*
 * ICD message that reports size classifications between Start and End, along with an integer
 * TimePeriod. Its Classifications list holds concrete SizeClassificationItem objects rather than
 * ISizeClassificationItem.
 */
namespace Witness.Canary.Common.Interfaces
{
    using System;
    using System.Collections.Generic;
    
    using Witness.Canary.Common.Common;

    /// <summary>
    /// A Size classification message.
    /// </summary>
    public interface ISizeClassificationMessage : ICanaryICDMessage
    {
        DateTime Start { get; set; }

        DateTime End { get; set; }

        int TimePeriod { get; set; }

        List<SizeClassificationItem> Classifications { get; set; }
    }
}
