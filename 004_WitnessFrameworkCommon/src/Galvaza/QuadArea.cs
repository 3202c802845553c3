/*
 * An axis-aligned rectangle value, given by its minimum corner X, Y and its size. It tests whether
 * a track's current or predicted position lies inside it and whether two rectangles overlap.
 */
using System;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    public struct QuadArea : IQuadArea
    {
        public Double X { get; private set; }
        public Double Y { get; private set; }
        public Double Width { get; private set; }
        public Double Height { get; private set; }

        public QuadArea(double x, double y, double width, double height) : this()
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Returns true if area contains point
        /// </summary>
        public Boolean Contains(ITrack target, DateTime now = default(DateTime))
        {
            // With no time given, the recorded position is tested. The edges at X and Y count as
            // inside, and the edges at X+Width and Y+Height as outside; with X 0 and Width 10, 0
            // is inside and 10 is not.
            if (now == default(DateTime))
            {
                if (target.Position.X >= X &&
                    target.Position.Y >= Y &&
                    target.Position.X < X + Width &&
                    target.Position.Y < Y + Height)
                    return true;

                return false;
            }
            else
            {
                // With a time given, the predicted position is first updated by the seconds since
                // the track's RecordedTime, then tested with the same edge rule.
                target.UpdatePredictedPosition((now - target.RecordedTime).TotalSeconds);

                if (target.PredictedPosition.X >= X &&
                    target.PredictedPosition.Y >= Y &&
                    target.PredictedPosition.X < X + Width &&
                    target.PredictedPosition.Y < Y + Height)
                    return true;

                return false;
            }
        }

        public Boolean Intersects(IQuadArea area)
        {
            // Rectangles that only touch along an edge do not intersect, for example one at Y 0
            // with Height 5 and another at Y 5.
            if (Y >= (area.Y + area.Height) || area.Y >= (Y + Height))
                return false;

            if (X >= (area.X + area.Width) || area.X >= (X + Width))
                return false;

            return true;
        }
    }
}
