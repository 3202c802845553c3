/*
 * Specialises the alarm view model for system-health alarms: it adds a health source and a health
 * type and overrides how the alarm instance is built. SendAlarm and the shared static id counter
 * come unchanged from the base class.
 */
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

namespace Witness.Canary.Simulator.ViewModels
{
    public class HealthAlarmMessageViewModel : AlarmMessageViewModel, IHealthAlarmMessageViewModel
    {
        private ModuleInfoType _healthSource;
        private HealthType _healthType;

        public HealthAlarmMessageViewModel(
            ICanaryWitnessCallbacks callbacks, 
            IEnumerable<ISimulatorRadar> radars, 
            IHealthAlarmMessage data) 
            : base(callbacks, radars, data)
        {
            HealthSource = data.HealthSource;
            HealthType = data.HealthType;
        }

        public ModuleInfoType HealthSource
        {
            get { return _healthSource; }
            set
            {
                if (value == _healthSource) return;
                _healthSource = value;
                this.Notify(NotifyPropertyChanged, p => p.HealthSource);
            }
        }

        public HealthType HealthType
        {
            get { return _healthType; }
            set
            {
                if (value == _healthType) return;
                _healthType = value;
                this.Notify(NotifyPropertyChanged, p => p.HealthType);
            }
        }

        protected override IAlarmInstance GetAlarmInstance()
        {
            var alrmConfig = new AlarmConfig
            {
                Description = Description,
                Priority = Priority,
                AlarmType = AlarmType.None
            };
            var alarmSource = new HealthAlarmSource
            {
                AlarmSourceType = Category,
                Severity = Severity,
                Id = (int) HealthType,
                SourceId = SensorId,
                ModuleInfoType = HealthSource,
                Location = new Vector3()
            };

            // As in the base class, a duplicate ObjectId makes SingleOrDefault throw, which
            // SendAlarm turns into false.
            var radar = Sensors.SingleOrDefault(r => r.ObjectId == SensorId);
            if (radar == null)
                return new AlarmInstance(AlarmId++, alrmConfig, alarmSource, null);

            alarmSource.TriggerGuid = radar.UniqueId;
            alarmSource.AssetCode = radar.AssetCode;
            alarmSource.SensorId = radar.ObjectId;

            return new AlarmInstance(AlarmId++, alrmConfig, alarmSource, null);
        }
    }
}
