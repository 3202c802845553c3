/*
 * Contract for the component that raises, acknowledges and clears alarm instances and reports
 * alarm changes and followed objects through events. An alarm is raised from a config and a
 * source, optionally tied to a followed object. Alarms are cleared by source type and id,
 * optionally narrowed to one trigger Guid, or all at once. Ignore periods are set or reset per
 * source, and an incident id can be attached to a raised alarm.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Common.Events;
using Witness.Framework.Common.Galvaza;

namespace Witness.Framework.Common.Interfaces
{
    public interface IAlarmManager
    {
        event EventHandler<OnAlarmChangeEventArgs> OnAlarmUpdated;
        event EventHandler<OnFollowObjectEventArgs> OnFollowObject;
        List<IAlarmInstance> GetActiveAlarms { get; }
        List<IAlarmInstance> GetAlarms { get; }
        IAlarmInstance RaiseAlarm(IAlarmConfig alarmConfig, IAlarmSource alarmSource, IFollowObject followObject = null);
        void SetIgnorePeriod(IAlarmSource alarmSource, int period);
        void ResetIgnorePeriod(IAlarmSource alarmSource);
        IEnumerable<IAlarmInstance> AlarmList { get; }
        uint AlarmIndex { get; set; }
        void ClearAlarm(AlarmSourceType alarmSourceType, int alarmSourceId);
        void ClearAlarm(AlarmSourceType alarmSourceType, int alarmSourceId, Guid triggerGuid);
        void AcknowledgeAlarm(IAlarmInstance alarmInstance);
        void ClearAlarms();
        void SetCurrentIncidentId(IAlarmInstance alarm, Guid currentIncidentId);
    }
}
