/*
 * A tracker that also exposes its panel tracker parameters read-only.
 */
using Witness.Framework.Common.Models;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Interfaces
{
    public interface IPanelTracker : ITracker
    {
        PanelTrackerParams Params { get; }
    }
}
