#region References

using System;

#endregion References

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// ITrackerParams
    /// Base class for tracker config parameters, overriden for each individual
    /// radar type
    /// </summary>
    public interface ITrackerParams : ICloneable
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; set; }
    }
}
