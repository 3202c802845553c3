using YAXLib;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Config.Modules
{
	[YAXSerializeAs("CanaryModule")]
	public class CanaryModule : ModuleBase, ICanaryModule
	{
		/// <summary>
		/// Sweep and expiry default to 1000 and 2000, twice the sweep.
		/// </summary>
		public CanaryModule()
		{
			this.App = ApplicationTypes.Canary;
			this.SweepTime = 1000;
			this.ExpireTime = 2000;
		}

		#region Public Properties
		///<summary>
		/// Property representing the Canary Module Radar Sweep Interval
		///</summary>
		[YAXAttributeForClass]
		public int SweepTime { get; set; }

		///<summary>
		/// Property representing the Canary Module Track Expiry Time Interval
		///</summary>
		[YAXAttributeForClass]
		public int ExpireTime { get; set; }
		#endregion //Public Properties
	}
}
