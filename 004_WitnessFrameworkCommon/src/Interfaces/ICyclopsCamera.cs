/*
 * Contract for a steerable camera that adds property change notification to the base camera
 * contract. It is moved through GoToPosition overloads for several command kinds, by a relative
 * spherical offset, or back to a home position. It can hold a followed object together with track
 * ids. Query methods check whether a position or followed object can be viewed, return the
 * distance to it, and return an area height offset for a position.
 */
using System;
using System.ComponentModel;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Interfaces
{
    public interface ICyclopsCamera : ICamera, INotifyPropertyChanged
    {
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;
        IFollowObject FollowObject { get; set; }

        Vector3 HomePosition { get; set; }
        bool IsBusy { get; }

        CameraMoveSourceType MoveType { get; }

        int TrackId { get; set; }
        Guid UniqueTrackId { get; set; }
        bool IsActive { get; set; }

        void SetProtocolConverter(ProtocolTypes inputType, byte speedFactor);
        void GoToHomePosition(bool force = false);
        void GoToPosition(IAutoCameraCommand command);

        void UpdateOnScreenDisplay(IAutoCameraCommand command);
        void ClearOnScreenDisplay();

        void GoToPosition(ManualCameraCommand command);
        void GoToPosition(NativeCameraCommand command);
        void GoToPosition(ControlCameraCommand command);
        void GoToPosition(RelativeCameraCommand command);

        /// <summary>
        /// CanView and DistanceToTarget each accept either a followed object or a raw position.
        /// </summary>
        bool CanView(IFollowObject followObject);

        bool CanView(Vector3 position);
        double GetAreaHeightOffset(Vector3 position);

        void MoveBy(SphericalCoordinate offset);

        bool CanFollow();
        double DistanceToTarget(IFollowObject followObject);
        double DistanceToTarget(Vector3 position);
    }
}
