/*
 * Contract for a settings object exposing a read-only description and XML text.
 */
namespace Witness.Framework.Common.Interfaces
{
    public interface ISettings
    {
        string Description { get; }
        string XmlString { get; }
    }
}
