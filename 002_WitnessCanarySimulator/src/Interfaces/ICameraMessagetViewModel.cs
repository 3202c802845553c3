/*
 * Adds active and track-id-editable flags plus a send to camera messages.
 */
namespace Witness.Canary.Simulator.Interfaces
{
    public interface ICameraMessagetViewModel : ICameraMessage
    {
        bool IsActive { get; }
        bool SendMessage();
        bool CanEditTrackId { get; }
    }
}
