/*
 * Kinds of template file change reported through XmlTransformEngine.OnTemplateChanged.
 */
namespace Witness.Canary.Common.Common
{
    using global::Witness.Framework.Interfaces.Enums;

    public enum TemplateChangeType
    {
        Updated = 0,
        Renamed = 1,
        Deleted = 2
    }

}
