/*
 * Holds the live state of one raised alarm: its configuration and source, active and acknowledged
 * flags, a description built by the source, and a Guid for the current incident. Suppression is
 * time based: ResetIgnorePeriod stamps the current time, and Ignore stays true for IgnorePeriod
 * minutes after that stamp. AlarmState checks Ignore only once the alarm is no longer active.
 * Clone copies the instance and deep-clones the config, source and follow object when they are
 * set.
 */
using System;
using Witness.Framework.Core.Common;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract()]
    public class AlarmInstance : ObjectBase, IAlarmInstance
    {
        #region Constructors

        public AlarmInstance(uint alarmId, IAlarmConfig alarmConfig, IAlarmSource alarmSource, IPiccadillyModule config = null)
        {
            AlarmId = alarmId;
            AlarmConfig = alarmConfig;
            AlarmSource = alarmSource;
            LastSet = DateTime.UtcNow;
            // MinValue makes Ignore false from the start, since the elapsed time is far above any
            // IgnorePeriod.
            _ignore = DateTime.MinValue;
            IgnorePeriod = 10;
            IsActive = true;
            IsAcknowledged = false;

            // Reads the property just assigned, so a null alarmSource or alarmConfig throws here;
            // config is passed through and may be null.
            AlarmDescription = AlarmSource.GetAlarmDescription(alarmConfig.Description, config);

            // Each new instance starts its own incident; the setter lets callers replace it later.
            CurrentIncidentId = Guid.NewGuid();
    }

        #endregion

        #region IAlarmInstance Interface

        [DataMember]
        public uint AlarmId { get; set; }

        [DataMember]
        public int IgnorePeriod { get; set; }

        private DateTime _ignore;

        /// <summary>
        /// Holds the alarm configuration, this contains the shape member.
        /// <seealso cref="Polygon"/>
        /// </summary>
        [DataMember]
        public IAlarmConfig AlarmConfig { get; set; }

        /// <summary>
        /// Holds the alarm source information, the alarm source determines what fired the alarm and from which region. 
        /// i.e LocalAlarm, RadarAlarm, GlobalAlarm
        /// </summary>
        [DataMember]
        public IAlarmSource AlarmSource { get; set; }

        public bool Ignore
        {
            // Example: with IgnorePeriod 10, a reset at 12:00 keeps Ignore true until 12:10
            // inclusive, after which a reset is needed again.
            get { return (DateTime.UtcNow - _ignore).TotalMinutes <= IgnorePeriod; }
        }

        [DataMember]
        public DateTime LastSet { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsAcknowledged { get; set; }

        public AlarmStateTypes AlarmState
        {
            get
            {
                // Active takes precedence: an active alarm reports AlarmOn even inside the ignore
                // window, and Dismissed appears only after IsActive is cleared.
                if (IsActive) return AlarmStateTypes.AlarmOn;
                if (Ignore) return AlarmStateTypes.Dismissed;
                return AlarmStateTypes.AlarmOff;
            }
        }

        [DataMember]
        public string AlarmDescription { get; private set; }

        [DataMember]
        public Guid CurrentIncidentId { get; set; }

        public IFollowObject FollowObject { get; set; }

        public void ResetIgnorePeriod()
        {
           _ignore = DateTime.UtcNow; 
        }

        public void ResetLastSet()
        {
            LastSet = DateTime.UtcNow;
        }

        #endregion

        #region ICloneable Interface

        public new object Clone()
        {
            // MemberwiseClone copies _ignore, LastSet and CurrentIncidentId, so the copy keeps the
            // same incident and the same ignore window.
            var alarmInstance = (IAlarmInstance) MemberwiseClone();

            if (AlarmConfig != null)
            {
                alarmInstance.AlarmConfig = (IAlarmConfig)AlarmConfig.Clone();
            }

            if (AlarmSource != null)
            {
                alarmInstance.AlarmSource = (IAlarmSource)AlarmSource.Clone();
            }

            if (FollowObject != null)
            {
                alarmInstance.FollowObject = (IFollowObject)FollowObject.Clone();
            }

            return alarmInstance;
        }

        #endregion
    }
}
