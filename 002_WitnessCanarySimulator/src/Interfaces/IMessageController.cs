/*
 * Declares a controller that accepts a DataViewModel through UpdateData and exposes events for new
 * tracks, alarm changes and camera moves for subscribers to handle.
 */
using System;
using Witness.Canary.Simulator.ViewModels;
using Witness.Framework.Common.Events;
using Witness.Framework.Interfaces.EventArgs;
// ReSharper disable EventNeverSubscribedTo.Global

namespace Witness.Canary.Simulator.Interfaces
{
    public interface IMessageController
    {
        event EventHandler<OnNewTrackEventArgs> OnNewTrack;
        event EventHandler<OnAlarmChangeEventArgs> OnNewAlarm;
        event EventHandler<OnNewCameraStatusEventArgs> OnCameraMove;

        void UpdateData(DataViewModel data);
    }
}
