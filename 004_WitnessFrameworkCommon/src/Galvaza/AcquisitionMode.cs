/*
 * Two selection-mode enums with explicit values, so each member's number stays fixed if members
 * are reordered.
 */
namespace Witness.Framework.Common.Galvaza
{
    public enum AcquisitionType
    {
        Closest = 0,
        Oldest = 1,
        HighestPriorityAndClosest = 2,
        HighestPriorityAndOldest = 3
    }

    public enum IdleAcquisitionType
    {
        Idle = 0,
        ShareClosest = 1,
        ShareHighestPriority = 2
    }
}
