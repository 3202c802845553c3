/*
 * A plain data holder for one module's reported state: ping frequency, application type and id,
 * status and last ping time. It has no logic.
 */
using System;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.WCF.Interfaces;
using Witness.Framework.WCF.Enums;

namespace Witness.Config.Modules
{
    public class ModuleStatus : IModuleStatus
    {
        public int pingFrequency { get; set; }

        public ApplicationTypes appType { get; set; }

        public string appID { get; set; }

        public ApplicationStatus appStatus { get; set; }

        public DateTime lastPingTime { get; set; }
    }
}
