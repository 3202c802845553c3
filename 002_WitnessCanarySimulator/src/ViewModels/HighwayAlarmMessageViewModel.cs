using System;
using System.Collections.Generic;
using System.Linq;
using Witness.Canary.Common.Interfaces;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.ViewModels
{
    /// <summary>
    /// Defines a view model for highways alarm simulation.
    /// </summary>
    public class HighwayAlarmMessageViewModel : AlarmMessageViewModel, IHighwayAlarmMessageViewModel
    {
        private RuleSubType _subType;
        private int _sectionId;
        private int _laneId;
        private int _carriagewayId;
        private int _distance;
        private double _latitude;
        private double _longitude;
        private ClassificationTypes _classification;
        private string _carriagewayName;

        /// <summary>
        /// Gets or sets the type of the sub.
        /// </summary>
        /// <value>
        /// The type of the sub.
        /// </value>
        public RuleSubType SubType
        {
            get { return _subType; }
            set
            {
                if (value == _subType) return;
                _subType = value;
                this.Notify(NotifyPropertyChanged, p => p.SubType);
            }
        }

        /// <summary>
        /// Gets or sets the section id.
        /// </summary>
        /// <value>
        /// The section id.
        /// </value>
        public int SectionId
        {
            get { return _sectionId; }
            set
            {
                if (value == _sectionId) return;
                _sectionId = value;
                this.Notify(NotifyPropertyChanged, p => p.SectionId);
            }
        }

        /// <summary>
        /// Gets or sets the lane id.
        /// </summary>
        /// <value>
        /// The lane id.
        /// </value>
        public int LaneId
        {
            get { return _laneId; }
            set
            {
                if (value == _laneId) return;
                _laneId = value;
                this.Notify(NotifyPropertyChanged, p => p.LaneId);
            }
        }

        /// <summary>
        /// Gets or sets the carriageway id.
        /// </summary>
        /// <value>
        /// The carriageway id.
        /// </value>
        public int CarriagewayId
        {
            get { return _carriagewayId; }
            set
            {
                if (value == _carriagewayId) return;
                _carriagewayId = value;
                this.Notify(NotifyPropertyChanged, p => p.CarriagewayId);
            }
        }

        /// <summary>
        /// Gets or sets the distance from orign.
        /// </summary>
        /// <value>
        /// The distance from orign.
        /// </value>
        public int DistanceFromOrigin
        {
            get { return _distance; }
            set
            {
                if (value == _distance) return;
                _distance = value;
                this.Notify(NotifyPropertyChanged, p => p.DistanceFromOrigin);
            }
        }

        /// <summary>
        /// Gets or sets the classification.
        /// </summary>
        /// <value>
        /// The classification.
        /// </value>
        public ClassificationTypes Classification
        {
            get { return _classification; }
            set
            {
                if (value == _classification) return;
                _classification = value;
                this.Notify(NotifyPropertyChanged, p => p.Classification);
                // Changing the classification also changes IsNotPerson, which is computed from it,
                // so bindings on IsNotPerson must be told as well.
                this.Notify(NotifyPropertyChanged, p => p.IsNotPerson);
            }
        }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>
        /// The latitude.
        /// </value>
        public double Latitude
        {
            get { return _latitude; }
            set
            {
                // Doubles are compared within double.Epsilon rather than with ==, so only a change
                // larger than the smallest representable step counts as a change and raises a
                // notification.
                if (Math.Abs(value - _latitude) <= double.Epsilon) return;
                _latitude = value;
                this.Notify(NotifyPropertyChanged, p => p.Latitude);
            }
        }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>
        /// The longitude.
        /// </value>
        public double Longitude
        {
            get { return _longitude; }
            set
            {
                if (Math.Abs(value - _longitude) <= double.Epsilon) return;
                _longitude = value;
                this.Notify(NotifyPropertyChanged, p => p.Longitude);
            }
        }
        /// <summary>
        /// Gets or sets the name of the carriageway.
        /// </summary>
        /// <value>
        /// The name of the carriageway.
        /// </value>
        public string CarriagewayName
        {
            get { return _carriagewayName; }
            set
            {
                if (value == _carriagewayName) return;
                _carriagewayName = value;
                this.Notify(NotifyPropertyChanged, p => p.CarriagewayName);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is not person].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is not person]; otherwise, <c>false</c>.
        /// </value>
        public bool IsNotPerson { get { return Classification != ClassificationTypes.Person; } }
        /// <summary>
        /// Initializes a new instance of the <see cref="HighwayAlarmMessageViewModel" /> class.
        /// </summary>
        /// <param name="callbacks">The callbacks.</param>
        /// <param name="radars">The radars.</param>
        /// <param name="data">The data.</param>
        public HighwayAlarmMessageViewModel(ICanaryWitnessCallbacks callbacks, IEnumerable<ISimulatorRadar> radars, IHighwayAlarmMessage data) : base(callbacks, radars, data)
        {            
            // Each assignment goes through its setter, so a value equal to the field's default
            // raises no notification. Classification and CarriagewayName are not copied from data
            // and start at their defaults.
            SubType = data.SubType;
            LaneId = data.LaneId;
            SectionId = data.SectionId;
            CarriagewayId = data.CarriagewayId;
            DistanceFromOrigin = data.DistanceFromOrigin;
            Latitude = data.Latitude;
            Longitude = data.Longitude;
        }        
        
        /// <summary>
        /// Gets the alarm instance.
        /// </summary>
        /// <returns></returns>
        protected override IAlarmInstance GetAlarmInstance()
        {
            var config = new AlarmConfig
                             {
                                 Description = Description, 
                                 Priority = Priority, 
                                 AlarmType = AlarmType
                             };

            // Section, lane and carriageway are sent twice, as both the reported and the plain
            // values, so the simulated alarm always reports the same place it resolves to.
            var source = new HighwaysAlarmSource
                             {
                                 AlarmSourceType = Category,
                                 Severity = Severity,
                                 Id = RuleId,
                                 RuleSubType = SubType,
                                 ReportedSectionId = SectionId,
                                 ReportedLaneId = LaneId,
                                 SectionId = SectionId,
                                 ReportedCarriagewayId = CarriagewayId,
                                 LaneId = LaneId,
                                 CarriagewayId = CarriagewayId,
                                 OriginDistance = DistanceFromOrigin,
                                 ClassificationType = Classification, 
                                 Location = new Framework.Interfaces.Common.Vector3
                                                {
                                                    X = Latitude, 
                                                    Y = Longitude,
                                                    TransportMode = true
                                                },
                                 CarriagewayName = CarriagewayName,
                             };

            // SingleOrDefault throws if more than one sensor shares the selected ObjectId; with no
            // match the alarm is sent without trigger, asset code or sensor id.
            var sensor = Sensors.SingleOrDefault(r => r.ObjectId == SensorId);
            // Both paths send the current AlarmId and then advance it, as the other alarm view
            // models do, so no two alarms share an id: from AlarmId 5, either sends 5 and leaves 6.
            if (sensor == null) return new AlarmInstance(AlarmId++, config, source);

            // Trigger, asset code and sensor id are copied from the matched sensor only, so they
            // stay unset whenever no sensor matches.
            source.TriggerGuid = sensor.UniqueId;
            source.AssetCode = sensor.AssetCode;
            source.SensorId = sensor.ObjectId;
            
            return new AlarmInstance(AlarmId++, config, source);
        }
    }
}
