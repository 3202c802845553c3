/*
 * Adds a lifecycle to the track buffer: Start takes trackers and a per-quad item limit that
 * defaults to 10.
 */
using Witness.Framework.Interfaces;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Witness.Framework.Common.Interfaces
{
    public interface ISharedTrackBuffer : ITrackBuffer
    {
        void Start(IEnumerable<ITracker> trackers, int maxItemsInAQuad = 10);
        void Stop();

    }
}
