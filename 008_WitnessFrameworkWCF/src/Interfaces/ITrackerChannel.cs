/*
 * Duplex session contract for the tracker service: clients register, then read radars, trackers,
 * sensors and region parameters, push configuration updates and track data, and receive pushed
 * data through ITrackerCallback. Most operations set IsInitiating to false, so they fault unless
 * an initiating call such as Register, inherited from IWcfClient, has already opened the session.
 * Getters are two-way and block for their result; updates and sends are one-way, giving the caller
 * no reply and no service-side fault.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.UdpNetworkData;
using System.Collections.Generic;
using System.ServiceModel;

namespace Witness.Framework.WCF.Interfaces
{
   [ServiceContract(Name = "TrackerServicesContract",
        SessionMode = SessionMode.Required,
        CallbackContract = typeof(ITrackerCallback))]
    public interface ITrackerChannel : IWcfClient
    {
        /// <summary>
        /// These four properties have no OperationContract, so WCF leaves them out of the service
        /// contract; only code holding the implementing object can use them.
        /// </summary>
        ApplicationTypes ClientType { get; set; }
        string ClientName { get; set; }
        ITrackerCallback CallbackChannel { get; }
        bool IsClosing { get;}
        /// <summary>
        /// One-way and non-initiating: the update goes out without a reply and needs a session
        /// already opened by an initiating call.
        /// </summary>
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void UpdateTrack(ITrackUpdate updateArgs);

        /// <summary>
        /// Two-way: the caller waits for the array, and a service fault surfaces as an exception on
        /// the client.
        /// </summary>
        [NetDataContract]
        [OperationContract(IsOneWay = false, IsInitiating = false)]
        IRadar[] GetRadars();

        /// <summary>
        /// This one leaves IsInitiating at its default of true, so it may be the first call on a
        /// channel and open the session itself.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void ChangeSensorActiveStatus(IStaticSensor sensor, int minutes);

        [NetDataContract]
        [OperationContract(IsOneWay = false, IsInitiating = false)]
        ITracker[] GetTrackers();

        [OperationContract(IsOneWay = false, IsInitiating = false)]
        [NetDataContract]
        ITracker[] GetTrackersOfType(TrackerTypes type);

        [NetDataContract]
        [OperationContract(IsOneWay = false, IsInitiating = false)]
        IAutoDiscovery GetDiscoveredRadars();

        [NetDataContract]
        [OperationContract(IsOneWay = false, IsInitiating = false)]
        IStaticSensor[] GetStaticSensors();

        [NetDataContract]
        [OperationContract(IsOneWay = false, IsInitiating = false)]
        ITrackerRegionParams[] GetTrackerRegionParams();

        [NetDataContract]
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void UpdateRadar(IRadar radar, ServiceUpdateAction action);

        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void UpdateStaticSensor(IStaticSensor sensor, ServiceUpdateAction action);

        [NetDataContract]
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void UpdateRadarOffset(int id, double offset);

        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void UpdateTracker(ITracker tracker, ServiceUpdateAction action);

        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void UpdateTrackerParam(ITrackerRegionParams trackerParams, ServiceUpdateAction action);

        [NetDataContract]
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void SendTrack(ITrack track, string appName);

        /// <summary>
        /// Sends raw track bytes and, unlike SendTrack, carries neither a NetDataContract attribute
        /// nor an application name.
        /// </summary>
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void SendTrackData(byte[] trackData);

        [NetDataContract]
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void SendStatusReport(IEnumerable<IRadarStatusReport> statusReport);

        [NetDataContract]
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void SendFirmware(int trackerId, IFirmware firmware, string appName);

        [OperationContract(IsOneWay = false, IsInitiating = false)]
        [NetDataContract]
        List<IRadarModel> GetRadarModelList();

        [NetDataContract]
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void UpdateTrackerArea(UpdateTrackerAreaEventArgs args);

        [NetDataContract]
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void DeleteTrackerAreas(DeleteTrackerAreaEventArgs args);

        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void UpdateDIOStates(RelayInputChangedEventArgs args);

        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void SaveClutterMap(TrackerSaveClutterMapEventArgs e);

        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void UpdatePanelRadarMode(PanelRadarModeEventArgs e);

        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void UpdateDistributionSource(TrackerDistConfigEventArgs e);

        /// <summary>
        /// Carries only the radar id, while the ITrackerCallback operation of the same name also
        /// takes azimuth bin ranges.
        /// </summary>
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void UpdatePacketFilterArea(int radarId);

        [NetDataContract]
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void ClearPacketFilterArea(int radarId);

        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void UpdateDiscoveredRadars(IEnumerable<IDiscoveryData> radars);

        [OperationContract(IsOneWay = true, IsInitiating = false)]
        [NetDataContract]
        void TrackerActivityUpdate(TrackerActivityStatusEventArgs e);

        /// <summary>
        /// Initiating by default and two-way, so it can return the virtual area parameters even as
        /// the first call on a new channel.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        IVirtualAreaParamConfig GetVirtualAreaParams();
    }
}
