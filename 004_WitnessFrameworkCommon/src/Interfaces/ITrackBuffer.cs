/*
 * Contract for a store of tracks looked up by Guid: tracks are added, updated from ITrackUpdate,
 * removed, marked processed or cleared, and current and expired tracks are listed separately.
 */
using Witness.Framework.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;


namespace Witness.Framework.Common.Interfaces
{
    public interface ITrackBuffer
    {
        IEnumerable<ITrack> Tracks { get; }        
        IEnumerable<ITrack> ExpiredTracks { get; }

        void Add(ITrack track);
        void Remove(ITrack track);
        void Update(ITrackUpdate update);

        void SetTracksProcessed(IEnumerable<ITrack> tracks);
        ITrack GetTrack(Guid uniqueId);
        void Clear();
    }
}
