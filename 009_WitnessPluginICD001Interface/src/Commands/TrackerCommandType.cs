/*
 * Tracker command kinds, for moving the radar and for hiding or showing tracks.
 */
namespace Witness.Plugin.ICD001Interface.Commands
{
    public enum TrackerCommandType
    {
        MoveRadar,

        HideTracks,

        ShowTracks
    }
}
