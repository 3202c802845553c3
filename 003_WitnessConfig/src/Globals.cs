// ReSharper disable InconsistentNaming
namespace Witness.Config
{
    /// <summary>
    /// Localised titles, descriptions and service messages, read from the resource file on each
    /// access so they follow the current UI culture.
    /// </summary>
    public static class Globals
    {
        public static string WitnessTitle
        {
            get { return Resources.WITNESS_TITLE; }
        }

        public static string PiccadillyTitle
        {
            get { return Resources.PICCADILLY_TITLE; }
        }

        public static string BloodhoundTitle
        {
            get { return Resources.BLOODHOUND_TITLE; }
        }

        /// <summary>
        /// The name and resource key keep the spelling HYRDA; renaming either breaks callers or the
        /// resource lookup.
        /// </summary>
        public static string HyrdaTitle
        {
            get { return Resources.HYRDA_TITLE; }
        }

        public static string CyclopsTitle
        {
            get { return Resources.CYCLOPS_TITLE; }
        }

        public static string CanaryTitle
        {
            get { return Resources.CANARY_TITLE; }
        }

        public static string FoxhoundTitle
        {
            get { return Resources.FOXHOUND_TITLE; }
        }

        public static string VaultTitle
        {
            get { return Resources.VAULT_TITLE; }
        }
        
        public static string SentinelTitle
        {
            get { return Resources.SENTINEL_TITLE; }
        }

        public static string SentinelDescription
        {
            get { return Resources.SENTINEL_DESCRIPTION; }
        }

        public static string BloodhoundDescription
        {
            get { return Resources.BLOODHOUND_DESCRIPTION; }
        }

        public static string PiccadillyDescription
        {
            get { return Resources.PICCADILLY_DESCRIPTION; }
        }

        public static string CyclopsDescription
        {
            get { return Resources.CYCLOPS_DESCRIPTION; }
        }

        public static string CanaryDescription
        {
            get { return Resources.CANARY_DESCRIPTION; }
        }

        /// <summary>
        /// Reads the HYDRA resource key, spelled differently from the title key above.
        /// </summary>
        public static string HydraDescription
        {
            get { return Resources.HYDRA_DESCRIPTION; }
        }

        public static string FoxhoundDescription
        {
            get { return Resources.FOXHOUND_DESCRIPTION; }
        }

        public static string VaultDescription
        {
            get { return Resources.VAULT_DESCRIPTION; }
        }

        public static string ServiceInitialising
        {
            get { return Resources.SERVICE_INITIALISING; }
        }

        public static string ServiceErrorNoArgs
        {
            get { return Resources.SERVICE_ERR_NOARGS; }
        }

        public static string ServiceErrorInvalidArgs
        {
            get { return Resources.SERVICE_ERR_INVALIDARGS; }
        }

        public static string ServiceStarting
        {
            get { return Resources.SERVICE_STARTING; }
        }

        public static string ConfigNotFound
        {
            get { return Resources.CONFIG_NOT_FOUND; }
        }

        public static string DeviceNotFound
        {
            get { return Resources.DEVICE_NOT_FOUND; }
        }

        /// <summary>
        /// Exposed as PiccadillyNotFound but reads the PICCADILLY_NOT_RUNNING resource.
        /// </summary>
        public static string PiccadillyNotFound
        {
            get { return Resources.PICCADILLY_NOT_RUNNING; }
        }

        public static string CyclopsErrorProviderIO
        {
            get { return Resources.CYCLOPS_ERR_PROVIDER_IO; }
        }

        public static string CyclopsProviderUpdate
        {
            get { return Resources.CYCLOPS_PROVIDER_UPDATE; }
        }

        public static string ModuleConfigNotFound
        {
            get { return Resources.MODULE_CONFIG_NOTFOUND; }
        }
    }

    // ReSharper restore InconsistentNaming
}
