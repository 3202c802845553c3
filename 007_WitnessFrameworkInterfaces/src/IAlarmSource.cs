using System;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// What raised an alarm: the rule, sensor or health item, with its severity and place.
    /// </summary>
    public interface IAlarmSource : ICloneable
    {
        int Id { get; set; }

        int SensorId { get; set; }

        string AssetCode { get; set; }

        ThreatTypes Severity { get; set; }

        AlarmSourceType AlarmSourceType { get; set; }

        ClassificationTypes ClassificationType { get; set; }

        RuleSubType RuleSubType { get; set; }

        int RelayId { get; set; }

        Vector3 Location { get; set; }

        Guid TriggerGuid { get; set; }

        string GetAlarmDescription(string description, IPiccadillyModule config);
    }
}
