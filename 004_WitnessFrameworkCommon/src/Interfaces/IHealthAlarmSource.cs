/*
 * Extends an alarm source with a module info type and a numeric source id.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Interfaces
{
    public interface IHealthAlarmSource : IAlarmSource
    {
        ModuleInfoType ModuleInfoType { get; set; }
        int SourceId { get; set; }
    }
}
