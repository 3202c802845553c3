/*
 * Builds simulated alarms from editable fields and pushes them through the callbacks interface.
 * The constructor copies a message's values into notifying properties, and SendAlarm asks the
 * virtual GetAlarmInstance for an alarm, wraps it in event arguments and reports success as a
 * bool. Alarm ids come from one static counter, so every instance of this class and of its
 * subclasses draws from a single increasing sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Witness.Canary.Common.Interfaces;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.WCF.Interfaces;
using EventArgs = Witness.Framework.Interfaces.EventArgs.AlarmUpdatedEventArgs;


namespace Witness.Canary.Simulator.ViewModels
{
    public class AlarmMessageViewModel : DataViewModel, IAlarmMessageViewModel
    {
        private readonly ICanaryWitnessCallbacks _callbacks;
        /// <summary>
        /// Static, so it is shared by all view models of this type and starts at 1.
        /// </summary>
        private static uint _alarmId = 1;
        private AlarmSourceType _category;
        private ThreatTypes _severity;
        private AlarmPriority _priority;
        private int _ruleId;
        private string _description;
        private AlarmType _alarmType;
        private int _relayId;
        private int _sensorId;
        public List<ISimulatorRadar> Sensors { get; private set; }

        public AlarmMessageViewModel(ICanaryWitnessCallbacks callbacks, IEnumerable<ISimulatorRadar> radars, IAlarmMessage data)
        {
            _callbacks = callbacks;
            // Copied into a list sorted by name; GetAlarmInstance looks radars up in it by
            // ObjectId.
            Sensors = radars.OrderBy(r => r.Name).ToList();

            // Assigning through the properties rather than the fields raises change notifications
            // during construction.
            Category = data.Category;
            Description = data.Description;
            Severity = data.Severity;
            Priority = data.Priority;
            RuleId = data.RuleId;
            AlarmType = data.AlarmType;
            SensorId = data.SensorId;
        }

        public bool IsRuleCategory => Category == AlarmSourceType.FenceRule;

        public bool IsHealthCategory => Category == AlarmSourceType.SystemHealth;

        /// <summary>
        /// Any exception while building or sending is swallowed and reported as false, including
        /// SingleOrDefault finding two radars with the same ObjectId.
        /// </summary>
        public bool SendAlarm()
        {
            try
            {
                // EventArgs here is AlarmUpdatedEventArgs, aliased by the using directive at the
                // top.
                _callbacks.AlarmUpdated(new EventArgs(GetAlarmInstance()));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected virtual IAlarmInstance GetAlarmInstance()
        {
            // A new config and source are built on every call, so each send produces a separate
            // alarm with its own id.
            var alrmConfig = new AlarmConfig
            {
                Description = Description,
                Priority = Priority
            };

            // Only fence-rule alarms carry the selected AlarmType; other categories keep whatever
            // AlarmConfig starts with.
            if (IsRuleCategory)
                alrmConfig.AlarmType = AlarmType;


            var alarmSource = new AlarmSource
            {
                AlarmSourceType = Category,
                Severity = Severity,
                Id = RuleId,
                Location = new Vector3()
            };

            // With no radar matching SensorId the alarm is still sent, but without trigger GUID,
            // asset code or sensor id.
            var radar = Sensors.SingleOrDefault(r => r.ObjectId == SensorId);
            if (radar == null)
                return new AlarmInstance(AlarmId++, alrmConfig, alarmSource, null);
            
            alarmSource.TriggerGuid = radar.UniqueId;
            alarmSource.AssetCode = radar.AssetCode;
            alarmSource.SensorId = radar.ObjectId;

            return new AlarmInstance(AlarmId++, alrmConfig, alarmSource, null);
        }

        public uint AlarmId
        {
            get { return _alarmId; }
            set
            {
                // Equal values return early, so no notification is raised when nothing changed.
                if (value == _alarmId) return;
                _alarmId = value;
                this.Notify(NotifyPropertyChanged, p => p.AlarmId);
            }
        }

        public AlarmSourceType Category
        {
            get { return _category; }
            set
            {
                if (value == _category) return;
                _category = value;
                this.Notify(NotifyPropertyChanged, p => p.Category);
                // Both category flags are computed from Category, so their change is announced
                // here as well.
                this.Notify(NotifyPropertyChanged, p => p.IsHealthCategory);
                this.Notify(NotifyPropertyChanged, p => p.IsRuleCategory);
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (value == _description) return;
                _description = value;
                this.Notify(NotifyPropertyChanged, p => p.Description);
            }
        }

        public ThreatTypes Severity
        {
            get { return _severity; }
            set
            {
                if (value == _severity) return;
                _severity = value;
                this.Notify(NotifyPropertyChanged, p => p.Severity);
            }
        }

        public AlarmPriority Priority
        {
            get { return _priority; }
            set
            {
                if (value == _priority) return;
                _priority = value;
                this.Notify(NotifyPropertyChanged, p => p.Priority);
            }
        }

        public int RuleId
        {
            get { return _ruleId; }
            set
            {
                if (value == _ruleId) return;
                _ruleId = value;
                this.Notify(NotifyPropertyChanged, p => p.RuleId);
            }
        }

        public AlarmType AlarmType
        {
            get { return _alarmType; }
            set
            {
                if (value == _alarmType) return;
                _alarmType = value;
                this.Notify(NotifyPropertyChanged, p => p.AlarmType);
            }
        }

        public int RelayId
        {
            get { return _relayId; }
            set
            {
                if (value == _relayId) return;
                _relayId = value;
                this.Notify(NotifyPropertyChanged, p => p.RelayId);
            }
        }

        public int SensorId
        {
            get { return _sensorId; }
            set
            {
                if (value == _sensorId) return;
                _sensorId = value;
                this.Notify(NotifyPropertyChanged, p => p.SensorId);
            }
        }
    }
}
