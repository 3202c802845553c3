/*
 * Contract for a rule check run against a supplied set of lane blocks.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Interfaces
{
    public interface IRuleTimeChecksForLaneBlocks
    {
        void CheckRule(IEnumerable<ILaneBlock> laneBlocks);
    }
}
