/*
 * Declares the messages a logging service sends to session clients. These include new incidents
 * and responses to incident, track, export and count/classify queries. The service can also ask
 * the client to run a database query or an export. Most operations are one-way. ProcessDbExport
 * and GetExports are request-reply, so the server waits for the client to answer them.
 */
using System.ServiceModel;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using System.Threading.Tasks;

namespace Witness.Framework.WCF.Interfaces
{
    public interface ILoggingCallback
    {
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void NewLogEvent(IIncident incident);

        /// <summary>
        /// Uses the same argument type as DbIncidentQueryResponseEvent, so only the operation
        /// called tells the two responses apart.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void LogRtResponseEvent(DbIncidentQueryResponseEventArgs eventArgs);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void DbIncidentQueryResponseEvent(DbIncidentQueryResponseEventArgs eventArgs);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void DbTrackDbQueryResponseEvent(DbTrackQueryResponseEventArgs eventArgs);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void DbExportResponseEvent(DbExportResponseEventArgs eventArgs);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void DbCountClassifyTrackQueryResponseEvent(DbCountClassifyTrackQueryResponseEventArgs eventArgs);

        /// <summary>
        /// Carries a query for the client to process; the server gets nothing back from this call.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void ProcessDbQuery(IDatabaseQueryData databaseQuery);

        /// <summary>
        /// Delivers query results in their own one-way message, separate from the query request.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void DbQueryResponseEvent(IDatabaseQueryResult dbResults);

        // Callback while exporting records
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        Task<bool> ProcessDbExport(IExportConfig exportConfig, bool exportAsLocalTime, SpeedUnits localSpeedUnit);

        // Get the list of Export records
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        string[] GetExports();
    }
}
