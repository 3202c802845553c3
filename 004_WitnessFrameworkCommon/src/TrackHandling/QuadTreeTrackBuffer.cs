/*
 * Extends the track buffer with an optional quad tree that indexes the same tracks by position.
 * The tree is kept in step by removing old entries before each base handler runs and inserting the
 * stored report afterwards. While the tree is null, the buffer behaves like the plain track
 * buffer. Start sizes the tree to cover every tracker's radar range, and Stop drops it.
 */
using System.Collections.Generic;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Common.Galvaza;

namespace Witness.Framework.Common.TrackHandling
{
    public class QuadTreeTrackBuffer : TrackBuffer, ISharedTrackBuffer
    {
        /// <summary>
        /// Null until it is supplied or built by Start; every use checks for null first.
        /// </summary>
        protected IQuadTree QuadTree;

        public QuadTreeTrackBuffer()
        {
        }

        public QuadTreeTrackBuffer(IQuadTree quadTree)
        {
            QuadTree = quadTree;
        }

        public void Start(IEnumerable<ITracker> trackers, int maxItemsInAQuad)
        {
            // A capacity of zero or less leaves any existing tree, including one passed to the
            // constructor, in place.
            if (maxItemsInAQuad > 0)
            {
                var area = CreateQuadArea(trackers);
                QuadTree = new QuadTree(area, maxItemsInAQuad);
            }
        }

        public virtual void Stop()
        {
            QuadTree = null;
        }

        public override void Remove(ITrack track)
        {
            base.Remove(track);

            if (QuadTree != null)
            {
                QuadTree.Remove(track);
            }
        }

        protected override void HandleAddTrack(ITrack track)
        {
            if (QuadTree != null)
            {
                // Removes any entry for this track first, so a repeated New report cannot leave
                // two copies in the tree.
                QuadTree.Remove(track);
            }

            base.HandleAddTrack(track);

            if (QuadTree != null)
            {
                QuadTree.Insert(track);
            }
        }

        protected override void HandleTrackUpdate(ITrack track, ITrack lastTrack)
        {
            if (QuadTree != null)
            {
                // Removes both the incoming and the stored object, because they are separate
                // instances and the tree may hold the earlier one.
                QuadTree.Remove(track);
                QuadTree.Remove(lastTrack);
            }

            base.HandleTrackUpdate(track, lastTrack);

            if (QuadTree != null)
            {
                QuadTree.Insert(track);
            }
        }

        protected override void HandleDeletedTrack(ITrack track, ITrack lastTrack)
        {
            // The base handler has already dropped the id from the dictionary before the tree
            // entries are removed.
            base.HandleDeletedTrack(track, lastTrack);

            if (QuadTree == null)
            {
                return;
            }
            QuadTree.Remove(track);
            QuadTree.Remove(lastTrack);
        }

        internal static QuadArea CreateQuadArea(IEnumerable<ITracker> trackers)
        {
            // Bounds start at zero, so the box always contains the origin. For example, one radar
            // at X 1000, Y 1000 with range 100 gives west and south 0 and east and north 1100, so
            // the area is 1100 by 1100 at 0,0. With no trackers, the area is zero-sized at the
            // origin.
            var maxNorth = 0.0;
            var maxEast = 0.0;
            var maxSouth = 0.0;
            var maxWest = 0.0;

            trackers.ForEach(a =>
            {
                maxEast = a.Radar.Position.X + a.Radar.Range > maxEast ? a.Radar.Position.X + a.Radar.Range : maxEast;
                maxWest = a.Radar.Position.X - a.Radar.Range < maxWest ? a.Radar.Position.X - a.Radar.Range : maxWest;
                maxNorth = a.Radar.Position.Y + a.Radar.Range > maxNorth ? a.Radar.Position.Y + a.Radar.Range : maxNorth;
                maxSouth = a.Radar.Position.Y - a.Radar.Range < maxSouth ? a.Radar.Position.Y - a.Radar.Range : maxSouth;
            });

            var width = maxEast - maxWest;
            var height = maxNorth - maxSouth;

            return new QuadArea(maxWest, maxSouth, width, height);
        }
    }
}
