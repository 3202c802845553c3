/*
 * Describes one application's liveness record: its type, id, status, expected ping frequency and
 * last ping time.
 */
using System;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.WCF.Enums;

namespace Witness.Framework.WCF.Interfaces
{
    public interface IModuleStatus
    {
        int pingFrequency { get; set; }
        ApplicationTypes appType { get; set; }
        string appID { get; set; }
        ApplicationStatus appStatus { get; set; }
        DateTime lastPingTime { get; set; }
    }
}
