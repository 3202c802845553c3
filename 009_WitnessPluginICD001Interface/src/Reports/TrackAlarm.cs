/*
 * Extends the shared alarm data with the ICD001 alarm type and the relay id for an alarm raised on
 * a track.
 */
using System.Xml.Serialization;

namespace Witness.Plugin.ICD001Interface.Reports
{
    using Framework.Interfaces;
    using Framework.Interfaces.Enums;

    public class TrackAlarm : BaseAlarm
    {
        public TrackAlarm()
        {
        }

        /// <summary>
        /// The base constructor runs first with the same alarm. The type then comes from the
        /// alarm's configuration and the relay id from its source, so this constructor dereferences
        /// both AlarmConfig and AlarmSource.
        /// </summary>
        public TrackAlarm(IAlarmInstance alarm)
            : base(alarm)
        {
            this.Type = this.MapAlarmType(alarm.AlarmConfig.AlarmType);
            this.RelayId = alarm.AlarmSource.RelayId;
        }

        [XmlAttribute]
        public ICD001AlarmType Type { get; set; }

        [XmlAttribute]
        public int RelayId { get; set; }

        /// <summary>
        /// Each alarm type maps to the ICD001 type of the same name. Any value not handled here
        /// falls back to None.
        /// </summary>
        private ICD001AlarmType MapAlarmType(AlarmType alarmType)
        {
            switch (alarmType)
            {
                case AlarmType.Follow:
                    return ICD001AlarmType.Follow;
                case AlarmType.Alarm:
                    return ICD001AlarmType.Alarm;
                case AlarmType.AlarmAndFollow:
                    return ICD001AlarmType.AlarmAndFollow;
                case AlarmType.None:
                    return ICD001AlarmType.None;
                default:
                    return ICD001AlarmType.None;
            }
        }
    }
}
