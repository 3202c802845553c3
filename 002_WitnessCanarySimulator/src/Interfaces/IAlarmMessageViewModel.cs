/*
 * Adds change notification, a sensor list and a bool-returning send to the alarm message fields.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Witness.Canary.Simulator.Interfaces
{
    public interface IAlarmMessageViewModel:IAlarmMessage, INotifyPropertyChanged
    {
        List<ISimulatorRadar> Sensors { get; }
        bool IsRuleCategory { get; }
        bool SendAlarm();
    }
}
