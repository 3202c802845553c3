/*
 * Exposes the current module info and a call that sends it.
 */
namespace Witness.Framework.Interfaces
{
    public interface IModuleInfoHelper
    {
        IModuleInfo GetModuleInfo { get; }
        void SendModuleInfo();
    }
}
