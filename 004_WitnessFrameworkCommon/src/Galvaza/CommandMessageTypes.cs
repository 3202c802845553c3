namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Command ids carried in Command.CommandId, grouped by the kind of device they control.
    /// </summary>
    public static class CommandMessageTypes
    {
        /// <summary>
        /// Camera command ids. The values start at 1, so an unset CommandId (0) is none of them.
        /// </summary>
        public enum CameraType
        {
            /// <summary>
            /// Tilt to frame position; Data2 is a 0 or 1 flag.
            /// </summary>
            TiltToFramePosition = 1,

            /// <summary>
            /// Set speed; Data1 is 0 or 1 and Data2 is the speed, not negative.
            /// </summary>
            Speed = 2,

            /// <summary>
            /// Send the camera to track until a condition; Data1 is the mode (0 to 2), Data2 and
            /// Data3 are at least 1.
            /// </summary>
            SendCameraToTracking = 3,

            /// <summary>
            /// Recall a preset; Data1 is the preset number, from 1.
            /// </summary>
            PresetRecall = 4
        }
    }
}
