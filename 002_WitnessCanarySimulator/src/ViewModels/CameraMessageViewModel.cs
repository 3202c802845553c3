/*
 * Edits and sends simulated camera-facing updates. The constructor seeds the properties from a
 * default CameraMessage, the MoveType setter keeps the track fields consistent with the move type,
 * and SendMessage copies the current values into CameraFacingUpdateArgs for the callbacks,
 * returning false instead of throwing.
 */
using System;
using System.Runtime.CompilerServices;
using Witness.Canary.Common.Interfaces;
using Witness.Canary.Simulator.Data;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.WCF.Interfaces;

namespace Witness.Canary.Simulator.ViewModels
{
    public class CameraMessageViewModel : DataViewModel, ICameraMessagetViewModel
    {
        private int _cameraId;
        private CameraMoveSourceType _moveType;
        private readonly ICanaryWitnessCallbacks _callbacks;
        private int _relayId;
        private int _trackId;
        private Guid _uniqueTrackId;

        public CameraMessageViewModel(ICanaryWitnessCallbacks callbacks)
        {
            _callbacks = callbacks;
            var data = new CameraMessage();

            CameraId = data.CameraId;
            MoveType = data.MoveType;
            RelayId = data.RelayId;
            TrackId = data.TrackId;
            // Runs after MoveType, so the message's TrackId and UniqueTrackId overwrite what the
            // MoveType setter just set: for a Track message, the GUID generated by the setter is
            // replaced by the message's own.
            UniqueTrackId = data.UniqueTrackId;
        }

        public int CameraId
        {
            get { return _cameraId; }
            set
            {
                if (value == _cameraId) return;
                _cameraId = value;
                this.Notify(NotifyPropertyChanged, p => p.CameraId);
            }
        }

        /// <summary>
        /// Any move type other than Stationary counts as active; it is evaluated when the message
        /// is sent.
        /// </summary>
        public bool IsActive => MoveType != CameraMoveSourceType.Stationary;

        public CameraMoveSourceType MoveType
        {
            get { return _moveType; }
            set
            {
                if (value == _moveType) return;
                _moveType = value;
                // Leaving Track resets the track number to 0 and the GUID to Guid.Empty; switching
                // to Track generates a new GUID each time, so every switch starts a distinct
                // track.
                if (_moveType != CameraMoveSourceType.Track)
                {
                    TrackId = 0;
                    UniqueTrackId = Guid.Empty;
                }
                else
                {
                    UniqueTrackId = Guid.NewGuid();
                }

                this.Notify(NotifyPropertyChanged, p => p.MoveType);
                // CanEditTrackId is derived from MoveType, so its change is announced together
                // with MoveType's.
                this.Notify(NotifyPropertyChanged, p => p.CanEditTrackId);
            }
        }

        public int RelayId
        {
            get { return _relayId; }
            set
            {
                if (value == _relayId) return;
                _relayId = value;
                this.Notify(NotifyPropertyChanged, p => p.RelayId);
            }
        }

        public int TrackId
        {
            get { return _trackId; }
            set
            {
                if (value == _trackId) return;
                _trackId = value;
                this.Notify(NotifyPropertyChanged, p => p.TrackId);
            }
        }

        public Guid UniqueTrackId
        {
            get { return _uniqueTrackId; }
            set
            {
                if (value == _uniqueTrackId) return;
                _uniqueTrackId = value;
                this.Notify(NotifyPropertyChanged, p => p.UniqueTrackId);
            }
        }

        public bool SendMessage()
        {
            try
            {
                // IsActive is computed at send time rather than stored, so it always matches the
                // current MoveType.
                _callbacks.CameraFacingUpdated(new CameraFacingUpdateArgs
                {
                    CameraId = CameraId,
                    MoveType = MoveType,
                    IsActive = IsActive,
                    RelayId = RelayId,
                    TrackId = TrackId,
                    UniqueTrackId = UniqueTrackId
                });
                return true;
            }
            catch (Exception)
            {
                // Any exception from the callback is caught and reported as a failed send.
                return false;
            }
        }

        public bool CanEditTrackId => MoveType == CameraMoveSourceType.Track;
    }
}
