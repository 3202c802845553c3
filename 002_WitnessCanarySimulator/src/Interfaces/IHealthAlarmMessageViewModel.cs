/*
 * Adds a health-category flag and a bool-returning send to health alarms.
 */
namespace Witness.Canary.Simulator.Interfaces
{
    public interface IHealthAlarmMessageViewModel : IHealthAlarmMessage, IAlarmMessage
    {
        bool IsHealthCategory { get; }
        
        bool SendAlarm();
    }
}
