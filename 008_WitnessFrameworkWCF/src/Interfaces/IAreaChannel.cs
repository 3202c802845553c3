/*
 * Defines the contract clients use to read and change area-type objects, and an extended client
 * interface that adds events and status sends. Areas, breach lines, lane blocks and anchor nodes
 * each have a request-reply Get that returns the whole set as an array and a one-way Update that
 * carries a ServiceUpdateAction. All but anchor nodes also have a one-way active-status change
 * that takes a minute count. SessionMode.Required means the binding must support sessions. The
 * server answers on the same session through IAreaCallback.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.WCF.EventArgs;

namespace Witness.Framework.WCF.Interfaces
{
    /// <summary>
    /// Clients and server must agree on the Name value, not on the C# interface name.
    /// </summary>
    [ServiceContract(Name = "AreaServicesContract", SessionMode = SessionMode.Required, CallbackContract = typeof(IAreaCallback))]
    public interface IAreaChannel : IWcfClient, IReportClientConnection
    {
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        IArea[] GetAreas();

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateArea(IArea area, ServiceUpdateAction action);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void ChangeAreaActiveStatus(IArea area, int minutes);

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        IBreachPolyLine[] GetBreachLines();

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateBreachLine(IBreachPolyLine polyline, ServiceUpdateAction action);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void ChangeBreachLineActiveStatus(IBreachPolyLine polyline, int minutes);

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        ILaneBlock[] GetLaneBlocks();

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateLaneBlock(ILaneBlock laneBlock, ServiceUpdateAction action);

        /// <summary>
        /// Unlike the area and breach-line versions, this takes a lane block id rather than the
        /// whole object.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void ChangeLaneBlockActiveStatus(int laneBlockId, int minutes);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateAnchorNode(IAnchorNode node, ServiceUpdateAction action);

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        IAnchorNode[] GetAnchorNodes();
    }

    /// <summary>
    /// The events and Send methods here carry no OperationContract attribute, so they are not
    /// operations of the service contract. Restating IWcfClient and IReportClientConnection adds
    /// nothing, because IAreaChannel already inherits both.
    /// </summary>
    public interface IAreaService : IAreaChannel, IWcfClient, IReportClientConnection
    {
        event EventHandler<AreaUpdatedEventArgs> OnAreaUpdated;
        event EventHandler<BreachLineUpdatedEventArgs> OnBreachLineUpdated;
        /// <summary>
        /// The two status events reuse the argument types of the plain update events, so a handler
        /// can tell them apart only by which event it subscribed to.
        /// </summary>
        event EventHandler<AreaUpdatedEventArgs> OnAreaStatusUpdated;
        event EventHandler<BreachLineUpdatedEventArgs> OnBreachLineStatusUpdated;
        event EventHandler<AnchorUpdatedEventArgs> OnAnchorUpdated;
        event EventHandler<LaneBlockUpdatedEventArgs> OnLaneBlockUpdated;
        event EventHandler<WitnessErrorEventArgs> OnServiceError;
        void SendStatusAreaUpdate(IArea area);
        void SendStatusBreachLineUpdate(IBreachPolyLine polyLine);
        void SendStatusLaneBlockUpdate(ILaneBlock laneBlock);
        void SendLaneBlockStatisticsUpdate(ILaneBlockStatistics laneBlockStats);
        /// <summary>
        /// Sends the time window and the data for every lane section in one call.
        /// </summary>
        void SendCountClassifyUpdate(DateTime start, DateTime end, IList<ILaneSectionCountClassifyData> countClassifyData);
    }
}
