/*
 * Contracts for a spatial index of tracks. An axis-aligned rectangle, given by corner, width and
 * height, tests containment and overlap. A tree inserts and removes tracks and finds them near a
 * given track or inside an area.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Interfaces
{
    public interface IQuadArea
    {
        double X { get; }
        double Y { get; }
        double Width { get; }
        double Height { get; }

        bool Contains(ITrack target, DateTime now = default);
        bool Intersects(IQuadArea area);
    }

    public interface IQuadTree
    {
        List<ITrack> ChildTargets { get; }
        bool Insert(ITrack target);
        void Remove(ITrack track);

        /// <summary>
        /// When no size is passed, the search window around the source track is 10 by 10.
        /// </summary>
        List<ITrack> FindTargets(ITrack sourceTarget, DateTime now, double width = 10.0, double height = 10.0);

        List<ITrack> FindTargets(IQuadArea area, DateTime targetTime = default);
    }
}
