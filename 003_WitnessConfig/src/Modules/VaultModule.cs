/*
 * Empty module type that adds nothing to ModuleBase but the IVaultModule interface.
 */
using Witness.Framework.Interfaces;

namespace Witness.Config.Modules
{
 	public class VaultModule : ModuleBase, IVaultModule
	{
		public VaultModule() { }
	}
}
