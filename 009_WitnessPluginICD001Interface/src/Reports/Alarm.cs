/*
 * XML-serialisable alarm report built from a live alarm instance. BaseAlarm copies the identifying
 * fields, and Alarm adds the mapped severity, state and category, a timestamp and an optional
 * highway payload. AlarmReport wraps the alarm under the report's XML namespace. The parameterless
 * constructors are what XmlSerializer needs to create instances, and the other constructors take
 * their values from IAlarmInstance.
 */
using System;
using System.Xml.Serialization;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Plugin.ICD001Interface.Reports
{
    public abstract class BaseAlarm
    {
        public BaseAlarm()
        {
        }

        /// <summary>
        /// Priority is written as its integer value, and RuleId comes from the alarm's source, not
        /// from the alarm itself.
        /// </summary>
        protected BaseAlarm(IAlarmInstance alarm)
        {
            Description = alarm.AlarmDescription;
            Priority = (int)alarm.AlarmConfig.Priority;
            RuleId = alarm.AlarmSource.Id;
            AlarmId = alarm.AlarmId;
        }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public int Priority { get; set; }

        [XmlAttribute]
        public int RuleId { get; set; }

        [XmlAttribute]
        public uint AlarmId { get; set; }
    }

    public class Alarm : BaseAlarm
    {
        public Alarm()
        { }

        public Alarm(IAlarmInstance alarm)
            : base(alarm)
        {
            Severity = MapSeverity(alarm.AlarmSource.Severity);
            State = MapState(alarm.AlarmState);
            Category = MapCategory(alarm.AlarmSource.AlarmSourceType);
            Acknowledged = alarm.IsAcknowledged;

            // Local time at the moment this report object is built, not when the alarm was raised.
            Reported = DateTime.UtcNow.ToLocalTime();

            // Only highway alarm sources get a payload; for any other source Payload stays null
            // and XmlSerializer leaves the element out.
            var source = alarm.AlarmSource as IHighwaysAlarmSource;

            if (source != null)
            {
                Payload = new HighwaysAlarmSourcePayload(source);
            }
        }

        [XmlAttribute]
        public DateTime Reported { get; set; }

        [XmlAttribute]
        public AlarmCategory Category { get; set; }

        [XmlAttribute]
        public AlarmSeverity Severity { get; set; }

        [XmlAttribute]
        public AlarmState State { get; set; }

        [XmlAttribute]
        public bool Acknowledged { get; set; }

        [XmlElement]
        public Payload Payload { get; set; }

        /// <summary>
        /// Undefined and any value not listed map to Unknown.
        /// </summary>
        private AlarmSeverity MapSeverity(ThreatTypes threatType)
        {
            switch (threatType)
            {
                case ThreatTypes.Friend:
                    return AlarmSeverity.Friend;

                case ThreatTypes.Warning:
                    return AlarmSeverity.Warning;

                case ThreatTypes.Threat:
                    return AlarmSeverity.Threat;

                case ThreatTypes.Undefined:
                default:
                    return AlarmSeverity.Unknown;
            }
        }

        /// <summary>
        /// Dismissed and any unlisted state both map to Dismissed.
        /// </summary>
        private static AlarmState MapState(AlarmStateTypes alarmStateTypes)
        {
            switch (alarmStateTypes)
            {
                case AlarmStateTypes.AlarmOn:
                    return AlarmState.AlarmOn;

                case AlarmStateTypes.AlarmOff:
                    return AlarmState.AlarmOff;

                case AlarmStateTypes.Dismissed:
                default:
                    return AlarmState.Dismissed;
            }
        }

        /// <summary>
        /// Any unlisted source type falls back to Rule.
        /// </summary>
        private static AlarmCategory MapCategory(AlarmSourceType alarmSourceType)
        {
            switch (alarmSourceType)
            {
                case AlarmSourceType.Rule:
                    return AlarmCategory.Rule;

                case AlarmSourceType.System:
                    return AlarmCategory.System;

                case AlarmSourceType.Health:
                    return AlarmCategory.Health;

                default:
                    return AlarmCategory.Rule;
            }
        }
    }

    #region Outer Wrapper

    /// <summary>
    /// Neither constructor sets Sender, so it stays null unless it is assigned afterwards.
    /// </summary>
    [XmlRoot(Namespace = "ICDNAV001-AlarmReport")]
    public class AlarmReport : ISender
    {
        public AlarmReport()
        { }

        public AlarmReport(IAlarmInstance alarm)
        {
            Alarm = new Alarm(alarm);
        }

        public Sender Sender { get; set; }

        public Alarm Alarm { get; set; }
    }

    #endregion
}
