/*
 * An endpoint pair set once in the constructor, used by Area for polygon edges and for rays cast
 * from a centre.
 */
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Core.Common
{
    internal class Line
    {
        public Vector3 Start { get; private set; }
        public Vector3 End { get; private set; }

        public Line(Vector3 start, Vector3 end)
        {
            Start = start;
            End = end;
        }
    }
}
