/*
 * A batch of size classifications for the period from Start to End. The list starts empty, so
 * callers can add items without checking for null.
 */
using System;
using System.Collections.Generic;
using Witness.Canary.Common.Interfaces;

namespace Witness.Canary.Common.Common
{
    public class SizeClassificationMessage : ISizeClassificationMessage
    {
        public SizeClassificationMessage()
        {
            Classifications = new List<SizeClassificationItem>();
        }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        public int TimePeriod { get; set; }

        public List<SizeClassificationItem> Classifications { get; set; }
    }
}
