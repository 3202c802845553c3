/*
 * Time restriction built from a get-only schedule list and a command string; CanCheckRule answers
 * for one given time.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    public interface IDateTimeRestriction : ICloneable
    {
        List<ITaskSchedule> Schedule { get; }

        string ScheduleCmd { get; set; }

        bool CanCheckRule(DateTime time);
    }
}
