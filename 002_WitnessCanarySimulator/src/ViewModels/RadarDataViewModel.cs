/*
 * Wraps one simulator radar so its name, enabled and connected flags, packet rate, temperature and
 * rotation can be edited and bound. Each property raises a change notification only when its value
 * actually changes. The constructor seeds every editable value from the wrapped radar; edits then
 * stay local to this object. UpdateData is the only path back out: GetRadar builds a fresh radar
 * configuration from the edited values plus the fields taken unchanged from the wrapped radar, and
 * hands it to the configuration manager.
 */
using System;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Common.Extensions;

namespace Witness.Canary.Simulator.ViewModels
{
    public class RadarDataViewModel : DataViewModel, IRadarDataViewModel
    {
        /// <summary>
        /// Supplies ObjectId, UniqueId, Name and Range, which are read from it live and never
        /// edited here, so the copy built in GetRadar always carries its values.
        /// </summary>
        private readonly ISimulatorRadar _sensor;
        private string _name;
        private bool _isConnected;
        private bool _isEnabled;
        private double _packets;
        private double _temp;
        private double _rotation;
        private readonly IConfigurationManager _configManager;

        public int ObjectId
        {
            get { return _sensor.ObjectId; }
        }
        public string Name
        {
            get { return _name; }
            set 
            {
                if (value == _name)
                    return;
                _name = value;
                this.Notify(NotifyPropertyChanged, p => p.Name);
            }
        }

        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                if (_isConnected != value)
                {
                    _isConnected = value;
                    this.Notify(NotifyPropertyChanged, p => p.IsConnected);
                }
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (value == _isEnabled)
                    return;
                _isEnabled = value;
                // Disabling also forces IsConnected to false, and that notification is raised
                // before the one for IsEnabled. Re-enabling does not reconnect; IsConnected stays
                // false until set again.
                if (!IsEnabled)
                {
                    IsConnected = false;
                }

                this.Notify(NotifyPropertyChanged, p => p.IsEnabled);
            }
        }

        /// <summary>
        /// Sends a newly built radar object, not the wrapped instance, so the wrapped sensor itself
        /// is never modified by edits made here.
        /// </summary>
        public void UpdateData()
        {
            _configManager.UpdateRadar(GetRadar());
        }

        public double PacketRate
        {
            get { return _packets; }
            set
            {
                // Values within double.Epsilon of the stored one count as unchanged, so in
                // practice only an identical value skips the update and notification.
                if (Math.Abs(value - _packets) <= double.Epsilon)
                    return;
                _packets = value;
                this.Notify(NotifyPropertyChanged, p => p.PacketRate);
            }
        }
        public double Temperature
        {
            get { return _temp; }
            set
            {
                if (Math.Abs(value - _temp) <= double.Epsilon)
                    return;
                _temp = value;
                this.Notify(NotifyPropertyChanged, p => p.Temperature);
            }
        }
        public double Rotation
        {
            get { return _rotation; }
            set
            {
                if (Math.Abs(value - _rotation) <= double.Epsilon)
                    return;
                _rotation = value;
                this.Notify(NotifyPropertyChanged, p => p.Rotation);
            }
        }

        public RadarDataViewModel(ISimulatorRadar sensor, IConfigurationManager configManager)
        {
            _sensor = sensor;
            Name = sensor.AssetCode;
            // A radar that reports connected but is disabled starts as not connected. Setting
            // IsEnabled next to false would also clear it.
            IsConnected = sensor.IsConnected && sensor.Enabled;
            IsEnabled = sensor.Enabled;
            PacketRate = sensor.RadarData.PacketRate;
            Temperature = sensor.RadarData.Temperature;
            Rotation = sensor.RadarData.Rotation;
            _configManager = configManager;
        }

        private ISimulatorRadar GetRadar()
        {
            // The editable Name was seeded from AssetCode, so it is written back as AssetCode,
            // while Name keeps the wrapped radar's own value.
            var sensor = new Configuration.SimulatorRadar
            {
                ObjectId = ObjectId,
                UniqueId = _sensor.UniqueId,
                Name = _sensor.Name,
                AssetCode = Name,
                Range = _sensor.Range,
                Enabled = IsEnabled,
                RadarData = new Configuration.RadarData(PacketRate, Temperature, Rotation)
            };
            // The connection state goes through Connect or Disconnect on the new object rather
            // than through an initializer property.
            if (IsConnected)
            {
                sensor.Connect();
            }
            else
            {
                sensor.Disconnect();
            }
            return sensor;
        }
    }
}
