/*
 * Pairs a ClassificationTypes value with a name.
 */
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    public interface IClassification
    {
        ClassificationTypes Type { get; set; }

        string Name { get; set; }
    }
}
