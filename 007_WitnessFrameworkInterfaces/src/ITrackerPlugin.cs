/*
 * Tracker plugin contract that extends playback: a host calls Start with module arguments, passes
 * tracks to NewTrackHandler, drives CoreTimerTick and calls Stop, while the plugin raises
 * connection-state and message events.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Interfaces
{
    public interface ITrackerPlugin : ITrackerPlayback
    {
        event EventHandler<ConnectionEventArgs> OnConnectionStateChange;

        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        bool IsRunning { get; }

        Dictionary<int, string> CustomCommands { get; }

        void NewTrackHandler(ITrack track);

        void Start(IModuleArguments args);

        void Stop();

        void SendCommand(int command);

        void CoreTimerTick();

        void DumpConfig();
    }
}
