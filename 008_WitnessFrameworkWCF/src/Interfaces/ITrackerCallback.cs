/*
 * Callback contract the tracker service uses to push data to connected clients: tracks, status and
 * errors, radar, sensor and tracker changes, clutter-map and packet-filter requests, activity and
 * virtual areas. Every operation is one-way, so the service sends each message without waiting,
 * and a failing client handler does not report back to the sender.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;
using System.Collections.Generic;
using System.ServiceModel;

namespace Witness.Framework.WCF.Interfaces
{
    public interface ITrackerCallback
    {
         [OperationContract(IsOneWay = true)]
        [NetDataContract]
         void NewTracks(List<ITrack> tracks);

        /// <summary>
        /// Raw track bytes; unlike the other operations here it carries no NetDataContract
        /// attribute.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NewTrack(byte[] trackData);

        /// <summary>
        /// Carries no payload; the call itself is the whole message.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RequestPing();

        /// <summary>
        /// C# allows this overload of NewTrack, but WCF needs a unique operation name within a
        /// contract, so Name gives this one the wire name NewITrack.
        /// </summary>
        [NetDataContract]
        [OperationContract(IsOneWay = true, Name = "NewITrack")]
        void NewTrack(ITrack track);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void NewStatus(ITrackerStatus status);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void NewError(ITrackerError error);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void RadarStatusReportUpdated(RadarStatusReportEventArgs e);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void RadarUpdated(RadarUpdatedEventArgs e);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void StaticSensorUpdated(StaticSensorUpdatedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void TrackerUpdated(TrackerUpdatedEventArgs e);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void TrackerParamsUpdated(TrackerParamsUpdatedEventArgs e);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void CommandReply(CommandReplyEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void SaveClutterMap(TrackerSaveClutterMapEventArgs e);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void UpdateDistributionSource(TrackerDistConfigEventArgs e);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void SetPanelRadarMode(PanelRadarModeEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdatePacketFilterArea(int radarId, int[] azimuthBinRanges);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void ClearPacketFilterArea(int radarId);

         [OperationContract(IsOneWay = true)]
        [NetDataContract]
         void TrackerActivityUpdate(TrackerActivityStatusEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void VirtualAreasUpdated(VirtualAreaEventArgs args);
    }
}
