/*
 * Defines the configuration service contract. Through it clients report liveness, read and change
 * module, global and generic config, get new object ids, take an edit lock and read module status.
 * Reads are request-reply. Most writes are one-way, so the caller gets no result or fault back
 * from them. SetEditLock and SaveVirtualAreaConfig are writes that return a bool instead.
 */
using System;
using Witness.Framework.WCF.Enums;
using System.ServiceModel;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using System.Collections.Generic;

namespace Witness.Framework.WCF.Interfaces
{
    [ServiceContract(Name = "ConfigServicesContract", SessionMode = SessionMode.Required, CallbackContract = typeof(IConfigCallback))]
    public interface IConfigChannel : IWcfClient, IReportClientConnection
    {
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        TimeSpan GetUpTime();

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        DateTime GetStartTime();

        /// <summary>
        /// Sends the caller's type, name and ApplicationStatus, and returns IModuleStatus values
        /// keyed by string, so one round trip both reports status and reads it.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        Dictionary<string, IModuleStatus> Ping(ApplicationTypes appType, string appName, ApplicationStatus appStatus);

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        IPiccadillyGlobalConfig GetGlobalConfig();

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        IModuleConfig GetConfig(ApplicationTypes appType, string appName);

        /// <summary>
        /// useUniqueId goes to the server along with the config, and the server uses it to decide
        /// how the entry is found or created.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        IModuleConfig GetOrCreateConfig(IModuleConfig moduleConfig, bool useUniqueId);

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        IModuleConfig GetConfigByGuid(Guid guid);

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        int GetNewObjectId(Type typeName);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateSystemOrigin(ICoordinates newOrigin);

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        List<IModuleConfig> GetSentinelConfigs();

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        List<IModuleConfig> GetBloodhoundConfigs();

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        ICoordinates GetSystemOrigin();

        /// <summary>
        /// UpdateModule and UpdateModuleUsingGuid take the same arguments, so the caller chooses
        /// the matching rule only by which operation it calls.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateModule(IModuleConfig module, ServiceUpdateAction action);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateModuleUsingGuid(IModuleConfig module, ServiceUpdateAction action);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateGlobalConfig(IPiccadillyGlobalConfig globalConfig, ServiceUpdateAction action);

        /// <summary>
        /// Takes no arguments, so the server must identify the caller from the session itself.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateEditGrantedTime();

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        string RequestPiccadillyConfig();

        /// <summary>
        /// Unlike the one-way writes, this waits for a bool, so the caller knows whether it got the
        /// lock before going on. The same argument type is delivered to clients by
        /// IConfigCallback.SentinelEditModeChanged.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        bool SetEditLock(EditModeChangedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateGenericConfig(ConfigChangedEventArgs e);

        /// <summary>
        /// Takes and returns ConfigChangedEventArgs, so the request object and the reply have the
        /// same shape.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        ConfigChangedEventArgs GetGenericConfig(ConfigChangedEventArgs e);

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        string[] GetCountClassifyTypes();

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void SendModuleInfo(IModuleInfo moduleInfo);

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        List<IModuleInfoStatus> GetModuleInfoStatus();

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateModuleAppVersion(Guid moduleId, string appVersion);

        /// <summary>
        /// Sends the carriageway ids, tracker guids and the target guid together in one call, and
        /// waits for a bool result.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        bool SaveVirtualAreaConfig(List<int> carriagewayList, List<Guid> trackerList, Guid uniqueId);

        #region Sentinel - Systemprofiles
        /// <summary>
        /// Same signature as the IConfigCallback operation of this name.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void ApplySystemProfile(IMenuOption systemProfile);
        #endregion
    }
}
