#region References


#endregion

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Command-line style arguments a module is started with; Success reports whether they parsed,
    /// and ArgumentError holds the reason when they did not.
    /// </summary>
    public interface IModuleArguments
    {
        /// <summary>
        /// Gets or sets the module id.
        /// </summary>
        /// <value>
        /// The module id.
        /// </value>
        int ModuleId { get; set; }

        /// <summary>
        /// Gets or sets the name of the module.
        /// </summary>
        /// <value>
        /// The name of the module.
        /// </value>
        string ModuleName { get; set; }

        /// <summary>
        /// Gets or sets the piccadilly address.
        /// </summary>
        /// <value>
        /// The piccadilly address.
        /// </value>
        string PiccadillyAddress { get; set; }

        /// <summary>
        /// Gets or sets the name of the group that this module belongs to.
        /// </summary>
        /// <value>
        /// The name of the group.
        /// </value>
        string GroupName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use auto discovery].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use auto discovery]; otherwise, <c>false</c>.
        /// </value>
        bool UseAutoDiscovery { get; set; }

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>
        /// The priority.
        /// </value>
        int Priority { get; set; }

        /// <summary>
        /// Gets or sets the argument error.
        /// </summary>
        /// <value>
        /// The argument error.
        /// </value>
        string ArgumentError { get; set; }

        /// <summary>
        /// Gets a value indicating whether the arguments parsed ok
        /// </summary>
        /// <value>
        ///   <c>true</c> if success; otherwise, <c>false</c>.
        /// </value>
        bool Success { get; }
    }
}
