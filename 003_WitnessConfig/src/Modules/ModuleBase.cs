/*
 * Shared base for module settings: application type, version, name, host, addresses, telnet port
 * and a trace flag. The XmlInclude list tells XmlSerializer which derived module types may appear
 * where a ModuleBase is expected.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using YAXLib;


namespace Witness.Config.Modules
{
    [XmlInclude(typeof(SentinelModule))]
    [XmlInclude(typeof(CyclopsModule))]
    [XmlInclude(typeof(PiccadillyModule))]
    [XmlInclude(typeof(CanaryModule))]
    [XmlInclude(typeof(BloodhoundModule))]
    [XmlInclude(typeof(FoxhoundModule))]
    public class ModuleBase : AuditableObject, IModuleConfig
	{
		#region Public Methods
		/// <summary>
		/// MemberwiseClone is shallow, so the clone shares the same IPAddresses list object. Adding
		/// to one instance's list changes the other's.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion //Public Methods

		#region Public Properties
		///<summary>
		/// Property representing the Module Application Type
		///</summary>
		[YAXAttributeForClass]
		[XmlAttribute]
        public ApplicationTypes App { get; set; }

		///<summary>
		/// Property representing the Module Application Version
		///</summary>
		[YAXAttributeForClass]
		[XmlAttribute]
		public string AppVersion { get; set; }

		///<summary>
		/// Property representing the Module Application Name
		///</summary>
		[YAXAttributeForClass]
		[XmlAttribute]
		public string Name { get; set; }
        /// <summary>
        /// Kept out of both serializers, so it lives only at runtime and is never saved.
        /// </summary>
        [XmlIgnore]
        [YAXDontSerialize]
        public bool EditMode { get; set; }
        /// <summary>
        /// Files without this attribute load it as false.
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        [XmlAttribute]
	    public bool TraceModuleOutput { get; set; }
        [YAXAttributeForClass] 
        public string HostName { get; set; }
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "IPAddress")]
        public List<string> IPAddresses { get; set; }

        /// <summary>
        /// Files without this attribute load it as 0.
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int TelnetPort { get; set; }
        #endregion //Public Properties
	}
}
