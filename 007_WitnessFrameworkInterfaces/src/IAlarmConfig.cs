using System;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// How an alarm is described and raised.
    /// </summary>
    public interface IAlarmConfig : ICloneable
    {
        string Description { get; set; }

        AlarmPriority Priority { get; set; }

        AlarmType AlarmType { get; set; }
    }
}
