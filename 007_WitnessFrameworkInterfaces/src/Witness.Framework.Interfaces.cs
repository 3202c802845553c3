using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml.Linq;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.UdpNetworkData;
using IO = System.IO;

namespace Witness.Framework.Interfaces
{
    #region all

    /// <summary>
    /// Contravariant (in T), so a handler for a base type can be used where a derived type is
    /// expected.
    /// </summary>
    public delegate void WorkOnTaskHandler<in T>(T item);

    [DataContract]
    public enum InputDeviceType
    {
        [EnumMember]
        Keyboard,
        [EnumMember]
        Joystick,
        [EnumMember]
        Mouse
    }

    #endregion all

    #region radar

    [DataContract]
    public enum RadarMode
    {
        [EnumMember]
        NoAveraging800M,

        [EnumMember]
        Averaging800M,

        [EnumMember]
        NoAveragingVariableDistance,

        [EnumMember]
        AveragingVariableDistance
    }

    /// <summary>
    /// Numeric values match the model numbers, so casting an int model number gives the member
    /// directly.
    /// </summary>
    [DataContract]
    public enum RadarModels
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Rm200 = 200,

        [EnumMember]
        Rm500 = 500,

        [EnumMember]
        Rm800 = 800,

        [EnumMember]
        Rm1600 = 1600
    }

    /// <summary>
    /// Values are distinct bits, so a status byte may combine several conditions; Healthy (0) means
    /// no bit is set.
    /// </summary>
    [DataContract]
    public enum RadarStatus : byte
    {
        [EnumMember]
        Healthy = 0,
        [EnumMember]
        UnderTheWeather = 0x01,
        [EnumMember]
        Dizzy = 0x02,
        [EnumMember]
        PassedOut = 0x04,
    }

    #endregion radar

    #region general

    public enum StaticSensorType
    {
        PIR,
        BrokenBeam
    }

    #endregion general
}

namespace Witness.Framework.Interfaces.Common
{
    #region dbaccess

    /// <summary>
    /// Describes the Database query data passed inside the <see cref="IDatabaseQueryData"/>
    /// </summary>
    public interface IDatabaseQueryResult
    {
        /// <summary>
        /// Error occured while processing query?
        /// </summary>
        bool Error { get; }

        /// <summary>
        /// Tracks are truncated due
        /// to exeeding maximum points?
        /// </summary>
        bool Truncated { get; }

        /// <summary>
        /// Number of expected result chunks.
        /// Read Only, Used by query execute server code
        /// </summary>
        uint ExpectedChunks { get; set; }

        /// <summary>
        /// Current chunk number
        /// </summary>
        uint CurrentChunk { get; set; }

        /// <summary>
        /// Returned tracks
        /// </summary>
        Dictionary<Guid, IConsolidatedTrack> Tracks { get; set; }

        /// <summary>
        /// Returned Incidents
        /// </summary>
        Dictionary<Guid, IIncident> Incidents { get; set; }

        /// <summary>
        /// The original query specifying what data to select
        /// </summary>
        IDatabaseQueryData Query { get; set; }

        /// <summary>
        /// The origin of the query result
        /// <para>Either received from server or cloned from <see cref="IDatabaseQueryData.Origin"/></para>
        /// </summary>
        ICoordinates Origin { get; set; }

        /// <summary>
        /// The CountClassify list of from the database
        /// </summary>
        List<ILaneSectionCountClassifyData> CountClassify { get; set; }
    }

    /// <summary>
    /// Defines a database access bridge for s service running in a separate AppDomain
    /// </summary>
    public interface IDbAccess : IProcess
    {
        #region Fields

        /// <summary>
        /// Identifies this database access instance.
        /// </summary>
        Guid UniqueId { get; }

        /// <summary>
        /// Names of the export kinds this instance can produce.
        /// </summary>
        IEnumerable<string> SupportedExports { get; }

        DbStatusType Status { get; }

        #endregion Fields

        #region Methods

        /// <summary>
        /// Retrieves endpoint information from the databse based on the <paramref name="dbQuery"/>
        /// </summary>
        /// <param name="dbQuery">Serialised database select statement</param>
        /// <returns><see cref="IDatabaseQueryResult"/></returns>
        IDatabaseQueryResult ProcessDbQuery(IDatabaseQueryData dbQuery);

        /// <summary>
        /// Same query shape as ProcessDbQuery, but run against false alarms.
        /// </summary>
        IDatabaseQueryResult ProcessFalseAlarmsDbQuery(IDatabaseQueryData dbQuery);

        /// <summary>
        /// Same query shape as ProcessDbQuery, but run against lost tracks.
        /// </summary>
        IDatabaseQueryResult ProcessLostTracksDbQuery(IDatabaseQueryData dbQuery);

        #region Track

        /// <summary>
        /// Inserts a <see cref="IConsolidatedTrack"/> into the Database.
        /// </summary>
        /// <param name="track"></param>
        void SaveTrack(ITrack track);

        /// <summary>
        /// Forces a single consolidated track insert command
        /// </summary>
        void CreateConsolidatedTrackBatch();

        /// <summary>
        /// Clears the consolidated cache without inserting the data
        /// </summary>
        void ClearConsolidatedTrackBuffer();

        /// <summary>
        /// Deletes a track and the point history from the database
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool DeleteTrackFromDb(Guid id);

        /// <summary>
        /// Cleans track history based on given parameters
        /// </summary>
        /// <param name="daysAgo">Number of days to save of the history</param>
        void CleanTracks(int daysAgo);

        #endregion Track

        #region Alarm

        /// <summary>
        /// Returns the last used alarm id
        /// </summary>
        /// <returns></returns>
        uint GetMaxAlarmId();

        /// <summary>
        /// Returns whether the insert succeeded.
        /// </summary>
        bool InsertIncidentToDb(IIncident incident);

        /// <summary>
        /// Delete alarm
        /// </summary>
        /// <param name="id">Alarm id to delete</param>
        bool DeleteIncidentFromDb(Guid id);

        /// <summary>
        /// Return alarm with specified id
        /// </summary>
        /// <param name="id">Alarm id to search for</param>
        /// <returns></returns>
        IIncident GetIncident(Guid id);

        /// <summary>
        /// Returns a count for the given incident.
        /// </summary>
        int GetIncidentCount(IIncident incident);

        /// <summary>
        /// Returns the <see cref="IIncident"/>'s with the highest Ids
        /// </summary>
        /// <param name="n">Number of Incidents to return</param>
        /// <returns>All incidents from the Id <paramref name="n"/></returns>
        List<IIncident> GetLastIncidents(int n);

        /// <summary>
        /// Returns the <see cref="IIncident"/>'s starting from the most recent aarm
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        List<IIncident> GetIncidents(DateTime startTime, DateTime endTime, int max, out bool truncated);

        /// <summary>
        /// Overload that takes its filter from a query object and returns no truncation flag.
        /// </summary>
        List<IIncident> GetIncidents(IDatabaseQueryData query);

        /// <summary>
        /// Cleans the alarm history. Note: alarms will NOT be deleted from db even if their indices are removed.
        /// </summary>
        /// <param name="daysAgo">Number of days to remove alarm indices from db</param>
        void CleanIncidents(int daysAgo);

        #endregion Alarm

        #region CountClassify

        /// <summary>
        /// Returns lane section counts that match the query.
        /// </summary>
        List<ILaneSectionCountClassifyData> GetCountClassifyFromDb(IDatabaseQueryData selectQuery);

        bool DeleteCountClassifyFromDb(Guid id);

        void CleanCountClassify(int daysAgo);

        /// <summary>
        /// Writes the given counts as a single batch.
        /// </summary>
        void CommitCountClassifyBatch(IEnumerable<ILaneSectionCountClassifyData> data);

        #endregion CountClassify

        #region Export

        /// <summary>
        /// Updates a datbase export for the corresponding <see cref="ExportType"/>
        /// </summary>
        /// <param name="type"></param>
        /// <param name="insert">if true inserts the export otherwise updates it</param>
        void UpdateExport(ExportType type, bool insert);

        /// <summary>
        /// Returns a collection containing the <see cref="ExportType"/> as the Key and the last _LocalTime of the export as Value
        /// </summary>
        /// <returns></returns>
        Dictionary<string, DateTime> GetLastExports();

        /// <summary>
        /// Exports data to csv or SQL
        /// Queries are taken from the IExportConfig - Each query requires a different delegate method as they are in cast to different concrete types
        /// </summary>
        /// <param name="config">Contains the path to export the data to, the cells and the query</param>
        /// <returns></returns>
        bool Export(IExportConfig config, bool exportAsLocalTime, SpeedUnits localSpeedUnit);

        #endregion Export

        #endregion Methods
    }

    #endregion dbaccess

    #region all

    /// <summary>
    /// Wrapper so that a sequence can be serialised as one XML element holding the items.
    /// </summary>
    public interface IXmlList<T>
    {
        IEnumerable<T> Items { get; set; }
    }

    /// <summary>
    /// Defines a trivial interface to abstract away <see cref="T:System.DateTime.Now"/> and <see cref="T:System.DateTime.UtcNow"/>.
    /// </summary>
    public interface IClock
    {
        /// <summary>
        /// Gets a <see cref="T:System.DateTime"/> object that is set to the current date and time on the local computer.
        /// </summary>
        DateTime Now { get; }

        /// <summary>
        /// Gets a <see cref="T:System.DateTime"/> object that is set to the current date and time on the local computer.
        /// <para>This Kind field is "Utc"</para>
        /// </summary>
        DateTime UtcNow { get; }
    }

    /// <summary>
    /// Abstraction over a timer so that it can be replaced in tests; Change takes times in
    /// milliseconds, as System.Threading.Timer does.
    /// </summary>
    public interface ITimer : IDisposable
    {
        bool Change(int dueTime, int period);

        /// <summary>
        /// Settable, so the callback can be swapped without creating a new timer.
        /// </summary>
        TimerCallback Callback { get; set; }
    }

    #endregion all

    #region config

    /// <summary>
    /// Loads, saves and watches the configuration, and hands out new object ids.
    /// </summary>
    public interface IWitnessConfigManager : IProcess
    {
        #region Events

        event EventHandler<IncidentEventArgs> OnLogIncident;

        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        /// <summary>
        /// Raised when the configuration file changes on disk; OnConfigChanged is raised separately
        /// for in-memory changes.
        /// </summary>
        event EventHandler<IO.FileSystemEventArgs> OnConfigFileChanged;

        event EventHandler OnConfigChanged;

        #endregion Events

        #region Properties

        IWitnessConfig WitnessConfig { get; }

        string WitnessConfigAsXml { get; }

        IPiccadillyModule PiccadillyConfig { get; }

        ICyclopsModule CyclopsModule { get; }

        XDocument PluginConfig { get; set; }

        IVirtualAreaParamConfig VirtualAreaParams { get; set; }

        #endregion Properties

        #region Methods

        void LoadConfiguration();

        void SaveConfiguration();

        /// <summary>
        /// Takes the whole configuration serialised as a string.
        /// </summary>
        void UpdateConfig(string witnessConfig);

        /// <summary>
        /// Returns a new id for the given object type.
        /// </summary>
        int GetNewObjectId(Type typeName);

        #endregion Methods
    }

    public interface IWitnessConfig
    {
        /// <summary>
        /// Kept as a string, not a DateTime.
        /// </summary>
        string LastSaved { get; set; }

        /// <summary>
        /// Compared by IWitnessUpgrader implementations to decide which steps to apply.
        /// </summary>
        int Version { get; set; }

        List<IModuleConfig> Modules { get; set; }
    }

    #endregion config

    #region deamon

    /// <summary>
    /// Owns the trackers, radars, region parameters and sensors; every change goes through the
    /// Update methods with an action.
    /// </summary>
    public interface ITrackerManager
    {
        IEnumerable<ITracker> Trackers { get; }

        IEnumerable<IRadar> Radars { get; }

        IEnumerable<ITrackerRegionParams> TrackerRegionParams { get; }

        IEnumerable<IStaticSensor> Sensors { get; }

        IEnumerable<IDiscoveryData> DiscoveredRadars { get; }

        event EventHandler<StaticSensorUpdatedEventArgs> OnSensorTimedOut;

        event EventHandler<IncidentEventArgs> OnLogIncident;

        ITracker GetTracker(int trackerId);

        IRadar GetRadar(int radarId);

        void UpdateTracker(ITracker tracker, ServiceUpdateAction action);

        void UpdateRadar(IRadar radar, ServiceUpdateAction action);

        void UpdateTrackerParam(ITrackerRegionParams trackerRegionParams, ServiceUpdateAction action);

        void UpdateSensor(IStaticSensor sensor, ServiceUpdateAction action);

        void SetRadarData(ITrack track);

        /// <summary>
        /// minutes is how long the sensor's active status is changed for.
        /// </summary>
        IStaticSensor ChangeSensorActiveStatus(IStaticSensor sensor, int minutes);

        /// <summary>
        /// Checks if sensor is active based its last received message and _LifeSpan
        /// </summary>
        void CheckSensorStatus();

        /// <summary>
        /// Replaces or merges the list of radars found by discovery.
        /// </summary>
        void UpdateDiscoveredRadars(IEnumerable<IDiscoveryData> radars);

        void SendServiceNotifications();

        void CreateTrackerRegionsFromCarriageway();
    }

    #endregion deamon

    #region upgrade

    public interface IWitnessUpgrader
    {
        /// <summary>
        /// ref allows the whole document to be replaced; the return value reports whether anything
        /// was upgraded.
        /// </summary>
        bool UpgradeConfig(ref XDocument config);
    }

    #endregion upgrade

    #region trackervideo

    // virtual tracking area abstraction

    public interface IVirtualTrackerArea
    {
        /// <summary>
        /// Marks that the area changed and has to be applied again.
        /// </summary>
        bool Updated { get; set; }

        int CreatedAreaId { get; set; }

        IArea Area { get; set; }

        double Angle { get; set; }

        int ChannelId { get; set; }

        /// <summary>
        /// Guids of the trackers that this area covers.
        /// </summary>
        List<Guid> Trackers { get; set; }
    }

    #endregion trackervideo
}
