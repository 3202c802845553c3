using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// TrackerController - manages data to and from a radar and processing
    /// </summary>
    public interface ITrackerController
    {
        /// <summary>
        /// Notifies of tracker state change.
        /// </summary>
        event EventHandler<ConnectionEventArgs> OnConnectionStateChange;

        /// <summary>
        /// Reports the messages.
        /// </summary>
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        /// <summary>
        /// Gets a value indicating whether this instance is running.
        /// </summary>
        /// <value><c>true</c> if this instance is running; otherwise, <c>false</c>.</value>
        bool IsRunning { get; }

        /// <summary>
        /// Start the tracker.
        /// </summary>
        /// <param name="args">The args.</param>
        void Start(IModuleArguments args);

        /// <summary>
        /// Stop the tracker.
        /// </summary>
        void Stop();

        /// <summary>
        /// Gets the custom commands.
        /// </summary>
        Dictionary<int, string> CustomCommands { get; }

        /// <summary>
        /// Send a custom command to the sender - used outside init settings (Start Scan, Stop Scan)
        /// </summary>
        /// <param name="command">The command.</param>
        void SendCommand(int command);

        /// <summary>
        /// Sets the playback file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="playbackControls">Whether the sender can be controlled during playback</param>
        /// <returns></returns>
        bool SetPlaybackFile(string file, out bool playbackControls);

        /// <summary>
        /// Pauses the tracker if playback is supported.
        /// </summary>
        void PausePlayback();

        /// <summary>
        /// Sets a value indicating whether the track data source can loop
        /// </summary>
        /// <param name="isLooping">if set to <c>true</c> loop.</param>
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

        /// <summary>
        /// Writes out the current tracker configuration.
        /// </summary>
        void DumpConfig();
    }
}
