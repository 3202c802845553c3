namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Settings for a Vault module, the container for modules. It adds no settings of its own:
    /// it marks a module configuration as a vault.
    /// </summary>
    public interface IVaultModule : IModuleConfig
    {
    }
}
