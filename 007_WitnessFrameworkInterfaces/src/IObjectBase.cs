/*
 * Gives each implementing object a settable Guid identity.
 */
using System;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IObjectBase
    /// </summary>
    public interface IObjectBase
    {

        Guid UniqueId { get; set; }
    }
}
