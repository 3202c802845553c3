/*
 * One health reading: its type and status, the current value and its delta, Min and Max values,
 * and a Changed flag.
 */
using System;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    public interface IHealthInfo : ICloneable
    {
        HealthType HealthType { get; set; }
        HealthStatus HealthStatus { get; set; }

        double Value { get; set; }
        double Delta { get; set; }
        bool Changed { get; set; }
        double Max { get; set; }
        double Min { get; set; }
    }
}
