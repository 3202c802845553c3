/*
 * Declares a camera move message naming the camera, move source type, relay and track.
 */
using Witness.Framework.Interfaces;


namespace Witness.Canary.Simulator.Interfaces
{
    public interface ICameraMessage
    {
        int CameraId { get; set; }
        CameraMoveSourceType MoveType { get; set; }
        int RelayId { get; set; }
        int TrackId { get; set; }
    }
}
