/*
 * Holds the connection-check timings for a Piccadilly module, each written as an attribute of the
 * ModuleInfoConfig element. The constructor and the YAXLib defaults agree on 30, 60, 30 and 5 for
 * warning time, offline time, startup wait time and check time. Clone returns a shallow copy, and
 * because every member is an int, the copy is fully independent.
 */
using Witness.Framework.Interfaces;
using YAXLib;

namespace Witness.Config.Modules
{
    [YAXSerializeAs("ModuleInfoConfig")]
    public class PiccadillyModuleInfoConfig : IPiccadillyModuleInfoConfig
    {
        public PiccadillyModuleInfoConfig()
        {
            ConnectionStatusOfflineTime = 60;
            ConnectionStatusWarningTime = 30;
            ConnectionCheckStartupWaitTime = 30;
            ConnectionCheckTime = 5;
        }
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 30)]
        [YAXAttributeForClass]
        public int ConnectionStatusWarningTime { get; set; }
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 60)]
        public int ConnectionStatusOfflineTime { get; set; }
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 30)]
        public int ConnectionCheckStartupWaitTime { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 5)]
        [YAXAttributeForClass]
        public int ConnectionCheckTime { get; set; }
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
