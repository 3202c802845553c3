/*
 * Holds the settings of one alarm: its type, priority, description, relay, sound files, SMS alert
 * and enabled state. XmlSerializer and YAXLib both persist these under the element name
 * AlarmConfig. Source is kept only in memory, and IsAlarm is derived from AlarmType, so neither is
 * written out. Equals and GetHashCode compare configs by value, and Clone gives an independent
 * copy.
 */
using System;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    [XmlRoot("AlarmConfig")]
    [YAXSerializeAs("AlarmConfig")]
    public class AlarmConfig : IAlarmConfig, ICloneable
    {
        /// <summary>
        /// New configs start enabled, with the audible alarm on and the containing area not shown;
        /// all other settings keep their type defaults.
        /// </summary>
        public AlarmConfig()
        {
            UseAudibleAlarm = true;
            Enabled = true;
            ShowAreaContainingAlarm = false;
        }

        [XmlIgnore]
        [YAXDontSerialize]
        public string Source { get; set; }

        public AlarmType AlarmType { get; set; }

        public AlarmPriority Priority { get; set; }

        public string Description { get; set; }

        public int RelayId { get; set; }

        public bool UseAudibleAlarm { get; set; }

        public string AlarmSoundFilePath { get; set; }

        public string WarningSoundFilePath { get; set; }

        public bool UseSMSAlert { get; set; }

        public string SMSRecipients { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// True only for AlarmType.Alarm and AlarmType.AlarmAndFollow; any other type is not
        /// treated as an alarm.
        /// </summary>
        [YAXDontSerialize]
        [XmlIgnore]
        public bool IsAlarm { get { return AlarmType == AlarmType.Alarm || AlarmType == AlarmType.AlarmAndFollow; } }

        /// <summary>
        /// When YAX reads a file that lacks this element, it does not fail and uses false.
        /// </summary>
        [YAXErrorIfMissedAttribute(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool ShowAreaContainingAlarm { get; set; }

        public virtual object Clone()
        {
            // Every field is a string, enum, int or bool, so the shallow copy shares nothing that
            // can be changed through the original.
            var alarmConfig = (AlarmConfig)MemberwiseClone();
            return alarmConfig;
        }

        public override int GetHashCode()
        {
            // Hashes only AlarmType, Source and Description, which Equals also compares, so equal
            // configs always hash alike; a null string hashes as the empty string.
            return AlarmType.GetHashCode() ^ 
                (Source ?? "").GetHashCode() ^ 
                (Description ?? "").GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var a = obj as AlarmConfig;
            if (a == null)
                return false;
            // Compares every setting except ShowAreaContainingAlarm, including the unpersisted
            // Source, so two configs loaded from identical XML still differ if their Source values
            // differ.
            return a.Source == Source &&
                   a.RelayId == RelayId &&
                   a.AlarmSoundFilePath == AlarmSoundFilePath &&
                   a.WarningSoundFilePath == WarningSoundFilePath &&
                   a.AlarmType == AlarmType &&
                   a.Description == Description &&
                   a.Enabled == Enabled &&
                   a.UseAudibleAlarm == UseAudibleAlarm &&
                   a.UseSMSAlert == UseSMSAlert &&
                   a.SMSRecipients == SMSRecipients &&
                   a.Priority == Priority;
        }
    }
    }
