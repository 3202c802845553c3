using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;
using YAXLib;

namespace Witness.Canary.Simulator.Configuration
{
    /// <summary>
    /// Holds the simulated radars and their trackers. They are kept in the simulator's own
    /// configuration file, "&lt;assembly name&gt;.Settings.xml" beside the executable: Load reads it
    /// (or, when there is none, builds a default of two connected radars, each with a tracker) and
    /// Save writes it back.
    /// </summary>
    public class ConfigurationManager : IConfigurationManager
    {
        #region Fields

        private const double DefaultPacketRate = 30.0;
        private const double DefaultTemperature = 25.0;
        private const double DefaultRotation = 0.3;

        /// <summary>
        /// The default radars' UniqueIds are fixed, so they stay the same even before the
        /// configuration has first been saved.
        /// </summary>
        private static readonly Guid[] DefaultRadarIds =
        {
            new Guid("aa2b5c53-c0dd-4a24-9861-f2ccf19349e9"),
            new Guid("5bfaefc7-42b2-4b93-88b3-fd84117466fc")
        };

        private readonly object _lockRadars = new object();
        private readonly string _configFilePath;

        /// <summary>
        /// Set by Load. Until then the lists hold nothing worth keeping, so Save leaves the file
        /// alone.
        /// </summary>
        private bool _isLoaded;

        #endregion Fields

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationManager"/> class with empty
        /// lists; call Load to fill them.
        /// </summary>
        public ConfigurationManager()
        {
            var assembly = Assembly.GetExecutingAssembly();
            _configFilePath = Path.Combine(Path.GetDirectoryName(assembly.Location) ?? ".",
                assembly.GetName().Name + ".Settings.xml");
            Radars = new List<ISimulatorRadar>();
            Trackers = new List<ITracker>();
        }

        #endregion Constructor(s)

        #region Properties

        /// <summary>
        /// Gets the simulated radars. The list instance stays the same across Load calls, so
        /// holders of it see what Load and UpdateRadar change.
        /// </summary>
        public List<ISimulatorRadar> Radars { get; private set; }

        /// <summary>
        /// Gets the trackers; each tracker's Radar is the radar of <see cref="Radars"/> with the
        /// same ObjectId.
        /// </summary>
        public List<ITracker> Trackers { get; private set; }

        #endregion Properties

        #region Events

        /// <summary>
        /// Raised after UpdateRadar has changed a radar, with the radar as it now stands.
        /// </summary>
        public event EventHandler<SimulatorRadarUpdatedEventArgs> OnRadarUpdated;

        #endregion Events

        #region Methods

        /// <summary>
        /// Reads the radars and trackers from the configuration file. A missing or unreadable file,
        /// or one without radars, gives the default configuration.
        /// </summary>
        public void Load()
        {
            ConfigurationFile file = null;
            if (File.Exists(_configFilePath))
            {
                var serializer = new YAXSerializer(typeof(ConfigurationFile), YAXExceptionHandlingPolicies.DoNotThrow,
                    YAXExceptionTypes.Ignore, YAXSerializationOptions.DontSerializeNullObjects);
                file = serializer.DeserializeFromFile(_configFilePath) as ConfigurationFile;
            }

            var radars = file == null || file.Radars == null
                ? new List<ISimulatorRadar>()
                : file.Radars.Where(r => r != null).ToList();
            var trackers = file == null || file.Trackers == null
                ? new List<ITracker>()
                : file.Trackers.Where(t => t != null).ToList();
            if (radars.Count == 0)
            {
                radars = CreateDefaultRadars();
                trackers = radars.Select(CreateDefaultTracker).ToList();
            }

            // The file holds a copy of the radar inside each tracker: point the tracker back at
            // the radar of the list, so that both see the same changes.
            foreach (var tracker in trackers.Where(t => t.Radar != null))
            {
                var radar = radars.FirstOrDefault(r => r.ObjectId == tracker.Radar.ObjectId);
                if (radar != null)
                {
                    tracker.Radar = radar;
                }
            }

            lock (_lockRadars)
            {
                Radars.Clear();
                Radars.AddRange(radars);
                Trackers.Clear();
                Trackers.AddRange(trackers);
                _isLoaded = true;
            }
        }

        /// <summary>
        /// Writes the radars and trackers to the configuration file. Nothing is written before
        /// Load has run, so an unloaded (empty) configuration never replaces the file.
        /// </summary>
        /// <returns><c>true</c> if the file was written, <c>false</c> if not.</returns>
        public bool Save()
        {
            ConfigurationFile file;
            lock (_lockRadars)
            {
                if (!_isLoaded)
                {
                    return false;
                }

                file = new ConfigurationFile
                {
                    Radars = new List<ISimulatorRadar>(Radars),
                    Trackers = new List<ITracker>(Trackers)
                };
            }

            try
            {
                var serializer = new YAXSerializer(typeof(ConfigurationFile), YAXExceptionHandlingPolicies.DoNotThrow,
                    YAXExceptionTypes.Ignore, YAXSerializationOptions.DontSerializeNullObjects);
                serializer.SerializeToFile(file, _configFilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Applies <paramref name="radar"/> to the radar of the list with the same ObjectId (name,
        /// asset code, range, in use, readings and connection) and raises OnRadarUpdated with that
        /// radar.
        /// </summary>
        /// <param name="radar">The edited radar.</param>
        public void UpdateRadar(ISimulatorRadar radar)
        {
            ISimulatorRadar updated;
            lock (_lockRadars)
            {
                updated = Radars.First(r => r.ObjectId == radar.ObjectId);
                updated.Name = radar.Name;
                updated.AssetCode = radar.AssetCode;
                updated.Range = radar.Range;
                updated.Enabled = radar.Enabled;
                updated.RadarData = radar.RadarData;
                if (radar.IsConnected)
                {
                    updated.Connect();
                }
                else
                {
                    updated.Disconnect();
                }
            }

            if (OnRadarUpdated != null)
            {
                OnRadarUpdated(this, new SimulatorRadarUpdatedEventArgs(updated));
            }
        }

        /// <summary>
        /// Two connected radars in use, ObjectIds 1 and 2, with nominal readings.
        /// </summary>
        private static List<ISimulatorRadar> CreateDefaultRadars()
        {
            return DefaultRadarIds.Select((uniqueId, index) =>
            {
                var objectId = index + 1;
                var radar = new SimulatorRadar
                {
                    ObjectId = objectId,
                    UniqueId = uniqueId,
                    Name = "Radar " + objectId.ToString(CultureInfo.InvariantCulture),
                    AssetCode = "RADAR" + objectId.ToString("00", CultureInfo.InvariantCulture),
                    Enabled = true,
                    RadarData = new RadarData(DefaultPacketRate, DefaultTemperature, DefaultRotation)
                };
                radar.Connect();
                return (ISimulatorRadar)radar;
            }).ToList();
        }

        /// <summary>
        /// A tracker for <paramref name="radar"/>, with the radar's ObjectId as its Id.
        /// </summary>
        private static ITracker CreateDefaultTracker(ISimulatorRadar radar)
        {
            return new TrackerBase
            {
                Id = radar.ObjectId,
                Radar = radar
            };
        }

        #endregion Methods

        /// <summary>
        /// What the configuration file holds.
        /// </summary>
        [YAXSerializeAs("CanarySimulator")]
        private sealed class ConfigurationFile
        {
            /// <summary>
            /// Gets or sets the radars.
            /// </summary>
            public List<ISimulatorRadar> Radars { get; set; }

            /// <summary>
            /// Gets or sets the trackers.
            /// </summary>
            public List<ITracker> Trackers { get; set; }
        }
    }
}
