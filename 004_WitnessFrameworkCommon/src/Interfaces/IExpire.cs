/*
 * Exposes a single read-only flag that tells whether the object has expired.
 */
namespace Witness.Framework.Common.Interfaces
{
    public interface IExpire
    {
        bool Expired { get;}
    }
}
