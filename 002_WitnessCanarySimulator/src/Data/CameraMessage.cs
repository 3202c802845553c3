using System;
using Witness.Canary.Simulator.Interfaces;
using Witness.Framework.Interfaces;

namespace Witness.Canary.Simulator.Data
{
    /// <summary>
    /// The starting values of the camera dialog: camera 1 moved manually, following no track.
    /// </summary>
    public class CameraMessage : ICameraMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraMessage"/> class.
        /// </summary>
        public CameraMessage()
        {
            CameraId = 1;
            MoveType = CameraMoveSourceType.Manual;
            RelayId = 0;
            TrackId = 0;
            UniqueTrackId = Guid.Empty;
        }

        /// <summary>
        /// Gets or sets the camera identifier.
        /// </summary>
        public int CameraId { get; set; }

        /// <summary>
        /// Gets or sets the move type.
        /// </summary>
        public CameraMoveSourceType MoveType { get; set; }

        /// <summary>
        /// Gets or sets the relay identifier.
        /// </summary>
        public int RelayId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the track followed (Track move type only).
        /// </summary>
        public int TrackId { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the track followed (Track move type only).
        /// </summary>
        public Guid UniqueTrackId { get; set; }
    }
}
