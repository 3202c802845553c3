/*
 * Configuration and live state for one camera device: connection through IDevice, pan and tilt
 * limits and scaling factors, zoom settings, a home position, fields of view, and the camera's own
 * presets and tours. The camera holds an IIOProvider object and also names one through
 * ProviderName. CommsId, VideoId, ModelId and RelayId are plain ints that point at other records.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{    
    public interface ICamera : IDevice, IUIProperties, IAuditable, IObjectBase
    {
        bool UseOSD { get; set; }

        bool UseDebugOSD { get; set; }

        bool SynchroniseZoom { get; set; }

        IIOProvider Provider { get; set; }

        int CommsId { get; set; }

        int UserId { get; set; }

        string ExternalSystemId { get; set; }

        double DwellTime { get; set; }

        /// <summary>
        /// Get-only, so callers change the fields of view by editing this list, not by replacing
        /// it.
        /// </summary>
        List<IArea> FieldOfViews { get; }

        Vector3 HomePosition { get; set; }

        double HomeZoom { get; set; }

        string GroupName { get; set; }

        Vector3 CurrentTarget { get; }

        string ProviderName { get; set; }

        List<double[]> TiltProfile { get; }

        double[] ZoomCoefficients { get; set; }

        double ZoomFactor { get; set; }

        CameraModes Mode { get; set; }

        SphericalCoordinate Offset { get; set; }

        int DelayMsecs { get; set; }

        double DefaultRadius { get; set; }

        bool CheckFovOnManualMove { get; set; }

        bool InvertPan { get; set; }

        bool InvertTilt { get; set; }

        bool InvertRelativePan { get; set; }

        bool InvertRelativeTilt { get; set; }

        int VideoId { get; set; }

        int MaxZoomRange { get; set; }

        int ModelId { get; set; }

        int RelayId { get; set; }

        double AngularVelocityFactor { get; set; }

        double PanFactor { get; set; }

        double TiltFactor { get; set; }

        int MaxTilt { get; set; }

        int MinTilt { get; set; }

        double ZoomDeltaStart { get; set; }

        double MoveDeltaStart { get; set; }

        double ZoomDelta { get; set; }

        double MoveDelta { get; set; }

        double WheelZoomPercent { get; set; }

        int WheelZoomDuration { get; set; }

        int JoystickMoveTick { get; set; }

        int KeyMoveTick { get; set; }

        /// <summary>
        /// Tour entries point at presets through ICameraTourPreset.PresetId, an int of the same
        /// type as ICameraPreset.Id.
        /// </summary>
        List<ICameraPreset> Presets { get; set; }

        List<ICameraTour> Tours { get; set; }
    }
}
