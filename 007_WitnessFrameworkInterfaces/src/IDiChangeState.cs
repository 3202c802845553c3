/*
 * Read-only pair of a global index and its current boolean state.
 */
namespace Witness.Framework.Interfaces
{
    public interface IDiChangeState
    {
        int GlobalIndex { get; }

        bool CurrentState { get; }
    }
}
