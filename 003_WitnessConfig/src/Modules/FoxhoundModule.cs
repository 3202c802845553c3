/*
 * Settings for a Foxhound module: tracker id, whether Piccadilly is skipped, and its address. The
 * constructor gives defaults for a new entry. XmlSerializer writes the three properties as
 * elements, and YAXLib names the element FoxhoundModule.
 */
using YAXLib;
using System.Xml.Serialization;
using Witness.Config.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Config.Modules
{
	[YAXSerializeAs("FoxhoundModule")]
    [XmlInclude(typeof(Witness.Framework.Core.ConnectionProviders.SerialConnectionProvider))]
    [XmlInclude(typeof(Witness.Framework.Core.ConnectionProviders.EthernetConnectionProvider))]
	public class FoxhoundModule : ModuleBase, IFoxhoundModule
	{
		public FoxhoundModule()
		{
			App = ApplicationTypes.Foxhound;
			Name = "Galvaza Foxhound 1";
			TrackerId = 1;
			NoPiccadilly = false;
			PiccadillyAddress = "localhost";
		}

		/// <summary>
		/// The constructor sets this to 1.
		/// </summary>
		[XmlElement]
		public int TrackerId { get; set; }
		
		[XmlElement]
		public bool NoPiccadilly { get; set; }
		
		[XmlElement]
		public string PiccadillyAddress { get; set; }
	}

}
