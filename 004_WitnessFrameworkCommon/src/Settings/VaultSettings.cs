/*
 * Settings whose ModuleName the constructor presets to "Vault"; other members come from
 * BaseSettings.
 */
using Witness.Framework.Core.Common;

namespace Witness.Framework.Common.Settings
{


    public class VaultSettings : BaseSettings
    {
        public VaultSettings()
        {
            ModuleName = "Vault";
        }
    }
}
