#region References

using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Enums;

#endregion References

namespace Witness.Framework.Interfaces
{
	/// <summary>
	///     Module base type
	/// </summary>
	public interface IModuleConfig : IAuditable, IObjectBase, ICloneable
	{
		/// <summary>
		///     Gets or sets the type of the module this is.
		/// </summary>
		/// <value>
		///     The type of the module.
		/// </value>
		ApplicationTypes App { get; set; }

		/// <summary>
		///     The module name
		/// </summary>
		string Name { get; set; }

		/// <summary>
		///     Programming option whether system is set for edit
		/// </summary>
		bool EditMode { get; set; }

		/// <summary>
		///     Gets or sets the app version.
		/// </summary>
		/// <value>
		///     The app version.
		/// </value>
		string AppVersion { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether we [trace module output].
		/// </summary>
		/// <value>
		///   <c>true</c> if [trace module output]; otherwise, <c>false</c>.
		/// </value>
		bool TraceModuleOutput { get; set; }

		/// <summary>
		/// Gets or sets the name of the host.
		/// </summary>
		/// <value>
		/// The name of the host.
		/// </value>
		string HostName { get; set; }

		/// <summary>
		/// Gets or sets the ip addresses.
		/// </summary>
		/// <value>
		/// The ip addresses.
		/// </value>
		List<string> IPAddresses { get; set; }

		/// <summary>
		/// Gets or sets the telnet port.
		/// </summary>
		/// <value>
		/// The telnet port.
		/// </value>
		int TelnetPort { get; set; }
	}
}
