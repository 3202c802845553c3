namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// ITrackerPlayback
    /// </summary>
    public interface ITrackerPlayback
    {
        /// <summary>
        /// Sets the playback file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="playbackControls">Whether the sender can be controlled during playback</param>
        /// <returns></returns>
        bool SetPlaybackFile(string file, out bool playbackControls);

        /// <summary>
        /// Pauses the playback if playback is supported.
        /// </summary>
        void PausePlayback();

        /// <summary>
        /// Sets a value indicating whether [playback loop] can loop.
        /// </summary>
        /// <param name="isLooping">if set to <c>true</c> [is looping].</param>
        void SetPlaybackLoop(bool isLooping);

        /// <summary>
        /// Sets the playback speed.
        /// </summary>
        /// <param name="value">The value.</param>
        void SetPlaybackSpeed(double value);

        /// <summary>
        /// Rewinds the replay buffer for playback if supported.
        /// </summary>
        void RewindPlayback();

        /// <summary>
        /// Starts the replay of data buffered in the internal ring buffer
        /// </summary>
        void StartPlayback();
    }
}
