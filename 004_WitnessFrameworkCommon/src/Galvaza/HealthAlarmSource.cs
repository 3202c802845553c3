/*
 * Adds a settable module info type and an integer source id to the members it inherits from
 * AlarmSource; the constructor sets nothing.
 */
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    public class HealthAlarmSource : AlarmSource, IHealthAlarmSource
    {
        public ModuleInfoType ModuleInfoType { get; set; }
        public int SourceId { get; set; }

        public HealthAlarmSource()
        {
        }
    }
}
