/*
 * Duplex session contract for rules and alarms: clients read rules and alarms, change rules,
 * acknowledge, clear or set ignore periods on alarms, and toggle rules, while updates return
 * through IRulePluginConfigCallback. Only the three getters are two-way; every other operation is
 * one-way, so the caller neither waits nor sees a fault raised by the service.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using System.ServiceModel;

namespace Witness.Framework.WCF.Interfaces
{
    [ServiceContract(Name = "RulePluginContractServicesContract",
         SessionMode = SessionMode.Required,
         CallbackContract = typeof(IRulePluginConfigCallback))]
    public interface IRulePluginConfigChannel : IWcfClient, IReportClientConnection
    {
        [NetDataContract]
        [OperationContract(IsOneWay = false)]
        string GetRules();

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void UpdateRule(string rule, ServiceUpdateAction action);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void SetIgnorePeriod(IAlarmSource alarmSource, int period);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void AcknowledgeAlarm(IAlarmInstance alarmInstance);

        /// <summary>
        /// Two-way, like GetAlarms below: the caller blocks until the array arrives, and a service
        /// fault surfaces as an exception on the client.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        IAlarmInstance[] GetActiveAlarms();

        [NetDataContract]
        [OperationContract(IsOneWay = false)]
        IAlarmInstance[] GetAlarms();

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void ClearAlarm(IAlarmSource alarmSource);

        /// <summary>
        /// Rules are switched either by id here or by RuleSubType in the next operation; both pass
        /// a source string with the new status.
        /// </summary>
        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void ToggleRuleStatusById(int ruleId, bool status, string source);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void ToggleRuleStatusByType(RuleSubType subType, bool status, string source);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void VMSPlaybackRequest(IIncident incident, string localMac);
    }
}
