/*
 * Sends ModuleInfo snapshots over an IConfigChannel and marks only the first snapshot this
 * instance produces as FirstTime. Without a channel, sending does nothing.
 */
using System;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.WCF.Interfaces;

namespace Witness.Config.Modules
{
    public class ModuleInfoHelper : ModuleChildInfoHelper
    {
        private readonly IConfigChannel _configChannel;
        /// <summary>
        /// Cleared by the first read of GetModuleInfo, whether or not that snapshot is ever sent.
        /// </summary>
        private bool _firstTime = true;

        public ModuleInfoHelper(IConfigChannel configChannel, Guid uniqueId, int sourceId, string name, ModuleInfoType moduleInfoType)
            : base(uniqueId, sourceId, name, moduleInfoType)
        {
            _configChannel = configChannel;
        }

        /// <summary>
        /// Leaves the channel null, so SendModuleInfo returns at once for instances made this way.
        /// </summary>
        public ModuleInfoHelper(Guid uniqueId, int sourceId, string name, ModuleInfoType moduleInfoType)
            : base(uniqueId, sourceId, name, moduleInfoType)
        {
        }

        public override IModuleInfo GetModuleInfo
        {
            get
            {
                var moduleInfo = base.GetModuleInfo;
                if (!_firstTime)
                    return moduleInfo;

                moduleInfo.FirstTime = true;
                _firstTime = false;
                return moduleInfo;
            }
        }

        /// <summary>
        /// Tidy runs only after a send that succeeds, so flagged children go out in one snapshot
        /// before they are dropped. If the send throws, the exception is swallowed and Tidy is
        /// skipped, so those children stay flagged for the next attempt. The FirstTime marker has
        /// already been used up by then.
        /// </summary>
        public override void SendModuleInfo()
        {
            if (_configChannel == null)
                return;

            try
            {
                var moduleInfo = GetModuleInfo;

                if (_firstTime)
                {
                    moduleInfo.FirstTime = true;
                    _firstTime = false;
                }

                _configChannel.SendModuleInfo(moduleInfo);
                Tidy();
            }
            catch (Exception)
            {
            }
        }
    }
}
