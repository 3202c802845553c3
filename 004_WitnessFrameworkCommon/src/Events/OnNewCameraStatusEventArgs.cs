/*
 * Camera status event data with no constructor, so the raiser fills each property and any left
 * unset keeps its default, such as 0, false or Guid.Empty.
 */
using System;

using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Events
{
    public class OnNewCameraStatusEventArgs : EventArgs
    {
        public int CameraId { get; set; }
        public int CameraUserId { get; set; }
        public string CameraSystemId { get; set; }
        public bool IsActive { get; set; }
        public CameraMoveSourceType MoveType { get; set; }
        public int RelayId { get; set; }

        public IFollowObject FollowObject { get; set; }
        public int TrackId { get; set; }
        public Guid UniqueTrackId { get; set; }


    }
}
