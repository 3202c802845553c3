namespace Witness.Canary.Common.Interfaces
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using Witness.Framework.Interfaces;
    using Witness.Framework.Interfaces.Enums;

    /// <summary>
    /// The root interface defining track list functions.
    /// </summary>
    public interface ICanaryTrackHandler : IDictionary<Guid, ITrack>, ICanaryProcess
    {
        /// <summary>
        /// Adds a track without a separate key, on top of the Guid-keyed dictionary.
        /// </summary>
        void Add(ITrack track);
    }
}
