using System.Collections.Generic;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Top-level module info; it adds the list of child entries to a single child's fields.
    /// </summary>
    public interface IModuleInfo : IModuleChildInfo
    {
        /// <summary>
        ///     Children of this module
        /// </summary>
        List<IModuleChildInfo> Children { get; set; }
    }
}
