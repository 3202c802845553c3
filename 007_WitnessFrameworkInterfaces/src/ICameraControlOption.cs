/*
 * Declares an interface with no members, so implementing it requires nothing.
 */
namespace Witness.Framework.Interfaces
{
    public interface ICameraControlOption
    {
    }
}
