/*
 * Names a size class bounded by integer MinSize and MaxSize.
 */
namespace Witness.Framework.Interfaces
{
    public interface ISizeClassification
    {
        string ClassificationName { get; set; }
        int MinSize { get; set; }
        int MaxSize { get; set; }
    }
}
