/*
 * Declares an initialise step and a bool-returning data update.
 */
namespace Witness.Canary.Simulator.Interfaces
{
    public interface IDataControl
    {
        void Initialise();
        bool UpdateData();
    }
}
