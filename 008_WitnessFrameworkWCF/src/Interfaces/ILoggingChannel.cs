/*
 * Defines the duplex, session-bound WCF contract clients use to log incidents, request incident
 * ranges, pass database queries and results, and run exports. The service can call back through
 * ILoggingCallback. It inherits Register and UnRegister from IWcfClient and the connect and
 * disconnect events from IReportClientConnection.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Witness.Framework.Interfaces.Common;
namespace Witness.Framework.WCF.Interfaces
{
    [ServiceContract(
         Name = "LoggingServicesContract",
         SessionMode = SessionMode.Required,
         CallbackContract = typeof(ILoggingCallback))]
    public interface ILoggingChannel : IWcfClient, IReportClientConnection
    {
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        void LogThis(IIncident incident);

        /// <summary>
        /// One-way and void, so the caller neither waits for the service nor gets incidents back
        /// from this call itself.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void GetIncidents(DateTime startTime, DateTime endTime, int max);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void ProcessDbQuery(IDatabaseQueryData dbQuery);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void ProcessDbResult(IDatabaseQueryResult result);

        [NetDataContract]
        [OperationContract(IsOneWay = false)]
        IEnumerable<IExportConfig> GetAvailableExports();

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void ProcessExport(IExportConfig exportConfig, bool exportAsLocalTime, SpeedUnits localSpeedUnit);
    }
}
