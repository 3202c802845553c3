using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Region quadtree over tracks. Each node holds up to maxItems tracks, then splits into four
    /// equal child quads. Every node shares one QuadTreeRefs map.
    /// </summary>
    public class QuadTree : IQuadTree
    {
        /// <summary>
        /// Shared by every node in the tree. It maps a track's UniqueId to the node that holds it,
        /// so Remove can go straight to that node without searching.
        /// </summary>
        internal readonly ConcurrentDictionary<Guid, IQuadTree> QuadTreeRefs;

        /// <summary>
        /// Exposes the live item list, not a copy. Remove edits it through this property.
        /// </summary>
        public List<ITrack> ChildTargets => _items;


        #region Fields

        /// <summary>
        /// All four stay null until the first split and are then created together. A null NorthWest
        /// is the test for a leaf node.
        /// </summary>
        internal IQuadTree NorthEast;
        internal IQuadTree NorthWest;
        internal IQuadTree SouthWest;
        internal IQuadTree SouthEast;

        readonly int _maxItems;
                
        readonly List<ITrack> _items;
        readonly object _itemsLock;

        /// <summary>
        /// The bounds of this quad.
        /// </summary>
        internal IQuadArea Bounds { get; private set; }

        #endregion
                
        /// <summary>
        /// Quad Constructor
        /// </summary>
        /// <param name="bounds">The area this quad represents.</param>
        /// <param name="maxItems">The maximum number of items in a quad before splitting.</param>
        public QuadTree(IQuadArea bounds, int maxItems = 10)
        {
            Bounds = bounds;
            _maxItems = maxItems;
            _items = new List<ITrack>(maxItems);
            QuadTreeRefs = new ConcurrentDictionary<Guid, IQuadTree>();
            _itemsLock = new object();
        }

        /// <summary>
        /// Quad Constructor
        /// </summary>
        /// <param name="bounds">The area this quad represents.</param>
        /// <param name="maxItems">The maximum number of items in a quad before splitting.</param>
        /// <param name="quadTreeRefs">The list of references to all quads.</param>
        private QuadTree(IQuadArea bounds, ConcurrentDictionary<Guid, IQuadTree> quadTreeRefs, int maxItems = 10)
            : this(bounds, maxItems)
        {
            QuadTreeRefs = quadTreeRefs;
        }


        #region Public Methods

        /// <summary>
        /// Inserts a target into the quad.
        /// </summary>
        /// <param name="target">The target to be inserted.</param>
        /// <returns>True if the target is inside this quad.</returns>
        public bool Insert(ITrack target)
        {
            
            // Containment is tested at the track's own recorded time.
            if (!Bounds.Contains(target, target.RecordedTime))
            {
                return false; //target is out of bounds
            }

            // Below capacity the track stays in this node. The shared map then points its id at
            // this node, replacing any earlier entry for that id.
            if (_items.Count < _maxItems) //Are we sitting below the max items
            {
                lock (_itemsLock)
                {
                    _items.Add(target);
                }

                if (QuadTreeRefs.ContainsKey(target.UniqueId))
                {
                    QuadTreeRefs[target.UniqueId] = this;
                }
                else
                {
                    QuadTreeRefs.TryAdd(target.UniqueId, this);
                }

                return true;
            }

            // At capacity the node splits once, and the held items plus the new one move down into
            // the children. The list is empty afterwards, so later inserts fill this node again
            // before the next relocation.
            if (NorthWest == null) { CreateChildQuads(); }

            lock (_itemsLock)
            {
                return RelocateChildren(target);
            }
        }

        /// <summary>
        /// Finds all the targets contained in the given parameters
        /// </summary>
        /// <param name="sourceTarget">The source/request target containing location/velocity info etc</param>
        /// <param name="now">The time to find the targets.</param>
        /// <param name="width">The width of the bounding box (searching area)</param>
        /// <param name="height">The height of the bounding box</param>
        /// <returns></returns>
        public List<ITrack> FindTargets(ITrack sourceTarget, DateTime now, double width = 10, double height = 10)
        {
            // The search box is padded by 10% and centred on the predicted position. For example,
            // width 10 becomes 11, giving a 22-wide box from X-11 to X+11.
            width *= 1.1;
            height *= 1.1;
            List<ITrack> result;
            lock (_itemsLock)
            {
                result = FindTargets(new QuadArea(sourceTarget.PredictedPosition.X - width,
                                                      sourceTarget.PredictedPosition.Y - height,
                                                      width * 2, height * 2), now);
            }
            return result;
        }

        /// <summary>
        /// Finds all the targets contained in the given parameters.
        /// *Only returns live tracks not past predictions*
        /// </summary>
        /// <param name="area">The area to find the targets in.</param>
        /// <param name="now">The time to find the targets.</param>
        /// <returns>A list of tracks inside the given area.</returns>
        public List<ITrack> FindTargets(IQuadArea area, DateTime now = default(DateTime))
        {
            // Gives an empty list when the area misses this quad. Children are searched only once
            // the node has split.
            var results = new List<ITrack>();

            //is the current quad within the radar space
            if (!Bounds.Intersects(area))
            {
                return results;
            }

            // Items are tested against the area at `now`, which is default(DateTime) when the
            // caller omits it.
            results.AddRange(_items.Where(t => area.Contains(t, now)));

            if (NorthWest == null)
            {
                return results;
            }

            results.AddRange(NorthWest.FindTargets(area, now));
            results.AddRange(NorthEast.FindTargets(area, now));
            results.AddRange(SouthEast.FindTargets(area, now));
            results.AddRange(SouthWest.FindTargets(area, now));

            return results;
        }

        /// <summary>
        /// Does nothing for an unknown id. Otherwise it removes every entry with that id from the
        /// node recorded in the map, then drops the map entry.
        /// </summary>
        public void Remove(ITrack track)
        {
            IQuadTree val;
            if (!QuadTreeRefs.TryGetValue(track.UniqueId, out val))
            {
                return;
            }

            lock (((QuadTree)val)._itemsLock)
            {
                val.ChildTargets.RemoveAll(t => t.UniqueId == track.UniqueId);
            }
            QuadTreeRefs.TryRemove(track.UniqueId, out val);
        }

        #endregion

        #region Private Methods

        internal void CreateChildQuads()
        {
            // Splits the bounds into halves, with north meaning higher Y. For example, bounds
            // (0,0,100,100) give NE at (50,50,50,50) and SW at (0,0,50,50).
            NorthEast = new QuadTree(new QuadArea(Bounds.X + Bounds.Width / 2, Bounds.Y + Bounds.Height / 2, Bounds.Width / 2, Bounds.Height / 2), QuadTreeRefs, _maxItems);
            SouthEast = new QuadTree(new QuadArea(Bounds.X + Bounds.Width / 2, Bounds.Y, Bounds.Width / 2, Bounds.Height / 2), QuadTreeRefs, _maxItems);
            NorthWest = new QuadTree(new QuadArea(Bounds.X, Bounds.Y + Bounds.Height / 2, Bounds.Width / 2, Bounds.Height / 2), QuadTreeRefs, _maxItems);
            SouthWest = new QuadTree(new QuadArea(Bounds.X, Bounds.Y, Bounds.Width / 2, Bounds.Height / 2), QuadTreeRefs, _maxItems);
        }

        /// <summary>
        /// The caller holds _itemsLock. Each item goes to the first child that accepts it, in NW,
        /// NE, SW, SE order, so a point on a shared edge lands in only one child.
        /// </summary>
        internal bool RelocateChildren(ITrack lastTarget)
        {
            var result = false;
            _items.Add(lastTarget);

            // The result is true if any item was placed, not necessarily lastTarget. Items that no
            // child accepts are still cleared from this node.
            _items.ForEach(t => result |= NorthWest.Insert(t) || NorthEast.Insert(t) || SouthWest.Insert(t) || SouthEast.Insert(t));

            _items.Clear();

            return result;
        }
        #endregion

    }
}
