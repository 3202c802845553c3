/*
 * Holds the editable fields of one simulated radar track and turns them into a confirmed track for
 * the server. Each property raises a change notification only when its value changes. The
 * constructor copies a subset of fields from an existing track message, or from a default one, and
 * stores the radars, alarm list, callbacks and track buffer it is given. SendTrack builds a track
 * with GetTrackInstance from the current field values and the alarms passed to it, then hands it
 * to the callbacks' NewTrack. ClearTracks empties the track buffer. Both return false instead of
 * throwing when the underlying call fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Witness.Canary.Common.Interfaces;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.ViewModels
{
    public class TrackMessageViewModel : DataViewModel, ITrackMessageViewModel
    {
        private int _trackId;
        private double _x;
        private double _y;
        private double _z;
        private double _directionDegrees;
        private double _speed;
        private Guid _trackUniqueId;
        private ClassificationTypes _classificationType;
        private double _classificationProbability;
        private double _sizeInAz;
        private double _sizeInRange;
        private int _sensorId;
        private double _latitude;
        private double _longitude;
        private int _sectionId;
        private int _laneId;
        private string _cwName;
        private bool _isCwTrack;
        /// <summary>
        /// The list passed to the constructor is stored as a reference, so changes the caller makes
        /// to that list show through Alarms.
        /// </summary>
        private readonly List<IAlarmInstance> _alarms;
        private readonly ICanaryWitnessCallbacks _callbacks;
        private readonly ICanaryTrackHandler _trackBuffer;

        /// <summary>
        /// The radars given to the constructor, sorted by Name. GetTrackInstance searches them by
        /// ObjectId.
        /// </summary>
        public List<ISimulatorRadar> Sensors { get; private set; }
        public int TrackId
        {
            get { return _trackId; }
            set
            {
                if (value == _trackId)
                    return;
                _trackId = value;
                this.Notify(NotifyPropertyChanged, p => p.TrackId);
            }
        }
        public Guid TrackUniqueId
        {
            get { return _trackUniqueId; }
            set
            {
                if (value == _trackUniqueId)
                    return;
                _trackUniqueId = value;
                this.Notify(NotifyPropertyChanged, p => p.TrackUniqueId);
            }
        }
        public double X
        {
            get { return _x; }
            set
            {
                if (Math.Abs(value - _x) <= double.Epsilon)
                    return;
                _x = value;
                this.Notify(NotifyPropertyChanged, p => p.X);
            }
        }
        public double Y
        {
            get { return _y; }
            set
            {
                if (Math.Abs(value - _y) <= double.Epsilon)
                    return;
                _y = value;
                this.Notify(NotifyPropertyChanged, p => p.Y);
            }
        }
        public double Z
        {
            get { return _z; }
            set
            {
                if (Math.Abs(value - _z) <= double.Epsilon)
                    return;
                _z = value;
                this.Notify(NotifyPropertyChanged, p => p.Z);
            }
        }
        public double DirectionDegrees
        {
            get { return _directionDegrees; }
            set
            {
                if (Math.Abs(value - _directionDegrees) <= double.Epsilon)
                    return;
                _directionDegrees = value;
                this.Notify(NotifyPropertyChanged, p => p.DirectionDegrees);
            }
        }
        public double Speed
        {
            get { return _speed; }
            set
            {
                if (Math.Abs(value - _speed) <= double.Epsilon)
                    return;
                _speed = value;
                this.Notify(NotifyPropertyChanged, p => p.Speed);
            }
        }
        public double SizeInAz
        {
            get { return _sizeInAz; }
            set
            {
                if (Math.Abs(value - _sizeInAz) <= double.Epsilon)
                    return;
                _sizeInAz = value;
                this.Notify(NotifyPropertyChanged, p => p.SizeInAz);
            }
        }
        public double SizeInRange
        {
            get { return _sizeInRange; }
            set
            {
                if (Math.Abs(value - _sizeInRange) <= double.Epsilon)
                    return;
                _sizeInRange = value;
                this.Notify(NotifyPropertyChanged, p => p.SizeInRange);
            }
        }
        public ClassificationTypes ClassificationType
        {
            get { return _classificationType; }
            set
            {
                if (value == _classificationType)
                    return;
                _classificationType = value;
                this.Notify(NotifyPropertyChanged, p => p.ClassificationType);
            }
        }
        public double ClassificationProbability
        {
            get { return _classificationProbability; }
            set
            {
                if (Math.Abs(value - _classificationProbability) <= double.Epsilon)
                    return;
                _classificationProbability = value;
                this.Notify(NotifyPropertyChanged, p => p.ClassificationProbability);
            }
        }
        public int SensorId
        {
            get { return _sensorId; }
            set
            {
                if (value == _sensorId)
                    return;
                _sensorId = value;
                this.Notify(NotifyPropertyChanged, p => p.SensorId);
            }
        }
        public double Latitude
        {
            get { return _latitude; }
            set
            {
                if (Math.Abs(value - _latitude) <= double.Epsilon)
                    return;
                _latitude = value;
                this.Notify(NotifyPropertyChanged, p => p.Latitude);
            }
        }
        public double Longitude
        {
            get { return _longitude; }
            set
            {
                if (Math.Abs(value - _longitude) <= double.Epsilon)
                    return;
                _longitude = value;
                this.Notify(NotifyPropertyChanged, p => p.Longitude);
            }
        }
        public int SectionId
        {
            get { return _sectionId; }
            set
            {
                if (value == _sectionId)
                    return;
                _sectionId = value;
                this.Notify(NotifyPropertyChanged, p => p.SectionId);
            }
        }
        public int LaneId
        {
            get { return _laneId; }
            set
            {
                if (value == _laneId)
                    return;
                _laneId = value;
                this.Notify(NotifyPropertyChanged, p => p.LaneId);
            }
        }
        public string CwName
        {
            get { return _cwName; }
            set
            {
                if (value == _cwName)
                    return;
                _cwName = value;
                this.Notify(NotifyPropertyChanged, p => p.CwName);
            }
        }
        public bool IsCwTrack
        {
            get { return _isCwTrack; }
            set
            {
                if (value == _isCwTrack)
                    return;
                _isCwTrack = value;
                this.Notify(NotifyPropertyChanged, p => p.IsCwTrack);
            }
        }

        public IEnumerable<IAlarmInstance> Alarms { get { return _alarms; } }

        public TrackMessageViewModel(ICanaryWitnessCallbacks callbacks, IEnumerable<ISimulatorRadar> radars, List<IAlarmInstance> alarms, ICanaryTrackHandler trackBuffer,  ITrackMessage data = null)
        {
            // Both OrderBy and ToList run here, so later changes to the radars sequence passed in
            // do not alter this list.
            Sensors = radars.OrderBy(r => r.Name).ToList();
            _alarms = alarms;
            _callbacks = callbacks;
            _trackBuffer = trackBuffer;
            // With no message given, fields start from a default Data.TrackMessage. Only the id,
            // unique id, sizes, speed, classification and sensor id are copied; position,
            // direction, latitude, longitude and lane fields keep their type defaults until set.
            if(data == null)
                data = new Data.TrackMessage();

            TrackId = data.TrackId;
            TrackUniqueId = data.TrackUniqueId;
            SizeInRange = data.SizeInRange;
            SizeInAz = data.SizeInAz;
            Speed = data.Speed;
            ClassificationType = data.ClassificationType;
            ClassificationProbability = data.ClassificationProbability;
            SensorId = data.SensorId;
        }

        /// <summary>
        /// Uses the alarms passed in, not the Alarms property, copied with ToList. Any exception,
        /// including the one ToList raises on a null argument, or one from building the track or
        /// from NewTrack, is swallowed and reported only as false.
        /// </summary>
        public bool SendTrack(IEnumerable<IAlarmInstance> alarms)
        {
            try
            {
                _callbacks.NewTrack(GetTrackInstance(alarms.ToList()));
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Any exception from the buffer is discarded and reported as false.
        /// </summary>
        public bool ClearTracks()
        {
            try
            {
                _trackBuffer.Clear();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Latitude and Longitude are held in degrees and converted to radians for the coordinates,
        /// so 51.5 degrees becomes 51.5 × π/180 ≈ 0.899.
        /// </summary>
        private ITrack GetTrackInstance(List<IAlarmInstance> alarms)
        {
            // Each send builds a new, confirmed track (the server's track buffer keeps only
            // confirmed ones), recorded in UTC, the clock the buffer ages tracks by; the NTP time
            // is local time.
            var track = new TrackBase(new Vector3 {X = X, Y = Y, Z = Z})
            {
                // The Threat starts as a placeholder with ThreatTypes.None and keeps it unless
                // alarms are passed.
                ClassificationType = ClassificationType,
                ClassificationProbability = ClassificationProbability,
                DirectionDegrees = DirectionDegrees,
                Threat = new ThreatBase("Simulated Threat", ThreatTypes.None),
                SenderId = SensorId,
                SpeedMps = Speed,
                Status = TrackStatus.Confirmed,
                RecordedTime = DateTime.UtcNow,
                NtpDateTime = DateTime.Now,
                TrackId = TrackId,
                UniqueId = TrackUniqueId,
                SizeAzimuthMetres = SizeInAz,
                SizeRangeMetres = SizeInRange,
                ExpiryPeriod = 1000,
                GeoCoordinates = new Coordinates(Latitude * (Math.PI / 180), Longitude * (Math.PI / 180))
            };

            // retVal is the same object as track, so setting fields on it changes the track being
            // returned.
            TrackBase retVal = track;
            // Lane data is attached only for carriageway tracks; otherwise LaneInfo keeps whatever
            // TrackBase sets by default.
            if(IsCwTrack)
            {
                retVal.LaneInfo = new LaneTrack
                    {
                        ReportedSectionID = SectionId, ReportedLaneID = LaneId, CarriagewayName = CwName
                    };            
            }

            //If we have alarms then add the rules-broken and max-threat to the track
            if (alarms != null && alarms.Any())
            {
                // One rule id per alarm, taken from its source, in alarm order and with duplicates
                // kept, so sources 3, 7 and 3 give [3, 7, 3].
                var rulesBroken = new List<int>();
                rulesBroken.AddRange(alarms.Select(alarm => alarm.AlarmSource.Id));
                if (alarms.Count > 0)
                {
                    retVal.Threat.RulesBroken = rulesBroken.ToArray();
                    retVal.Threat.Alarms = alarms;
                    // The highest Severity among the alarm sources becomes the threat type,
                    // replacing the placeholder None.
                    retVal.Threat.ThreatType = alarms.Max(a => a.AlarmSource.Severity);
                }
            }

            // SingleOrDefault throws if two radars share the same ObjectId, and SendTrack then
            // returns false. With no match, SenderId keeps the SensorId value set above.
            var sensor = Sensors.SingleOrDefault(r => r.ObjectId == SensorId);
            if(sensor != null)
            {
                retVal.SenderId = sensor.ObjectId;
            }

            return retVal;
        }
    }
}
