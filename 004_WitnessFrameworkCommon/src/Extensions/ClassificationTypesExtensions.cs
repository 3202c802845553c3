using System.Collections.Generic;
using System.Linq;

namespace Witness.Framework.Interfaces.Enums
{
    /// <summary>
    /// Display names for classification types. Declared in the enum's own namespace, which its
    /// users (004 HighwaysAlarmSource, 009 TrackStatus) already import.
    /// </summary>
    public static class ClassificationTypesExtensions
    {
        /// <summary>
        /// Name of the first classification in the list with this type; the enum name when the
        /// list is null or has no such entry, or the entry has no name.
        /// </summary>
        /// <param name="classificationType">The classification type.</param>
        /// <param name="classifications">The configured classification names.</param>
        /// <returns>The display name.</returns>
        public static string GetClassificationName(this ClassificationTypes classificationType, List<IClassification> classifications)
        {
            var classification = classifications == null
                ? null
                : classifications.FirstOrDefault(c => c != null && c.Type == classificationType);

            return classification == null || string.IsNullOrEmpty(classification.Name)
                ? classificationType.ToString()
                : classification.Name;
        }
    }
}
