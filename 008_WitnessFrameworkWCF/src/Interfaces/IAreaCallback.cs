/*
 * Declares the messages an area service pushes to a connected client over the duplex session when
 * areas, breach lines, lane blocks, lane statistics, count/classify data or anchor nodes change.
 */
using System.ServiceModel;

namespace Witness.Framework.WCF.Interfaces
{
    public interface IAreaCallback
    {
        /// <summary>
        /// Because this is one-way, the server does not wait for the client to handle the message,
        /// and no reply or fault comes back to it.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void AreaUpdated(AreaUpdatedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void BreachLineUpdated(BreachLineUpdatedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void LaneBlockUpdated(LaneBlockUpdatedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void LaneBlockStatsUpdated(LaneBlockStatsUpdatedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void LaneBlockCountClassifyUpdated(LaneBlockCountClassifyUpdatedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void AnchorNodeUpdated(AnchorUpdatedEventArgs e);
    }
}
