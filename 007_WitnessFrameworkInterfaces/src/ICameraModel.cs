/*
 * Describes a camera model: capability flags, zoom and tilt limits, timing, whether position can
 * be queried, and a list of control options. Cameras refer to a model through the int
 * ICamera.ModelId, and several fields here (DelayMsecs, MaxTilt, MinTilt, TiltFactor,
 * ExternalSystemId) also exist on ICamera itself.
 */
using Witness.Framework.Interfaces;
using System.Collections.Generic;

namespace Witness.Framework.Interfaces
{
    public interface ICameraModel
    {
        int Id { get; set; }

        string ModelName { get; set; }

        double A { get; set; }

        double B { get; set; }

        double C { get; set; }

        string CameraClass { get; set; }

        bool HasMenu { get; set; }

        bool HasIRLamp { get; set; }

        bool HasWhiteLightLamp { get; set; }

        bool HasThermalSwitch { get; set; }

        bool HasWiper { get; set; }

        int MaxZoom { get; set; }

        int DelayMsecs { get; set; }

        int MaxTilt { get; set; }

        int MinTilt { get; set; }

        float TiltOffset { get; set; }

        double TiltFactor { get; set; }

        bool QueryPosition { get; set; }
        string ExternalSystemId { get; set; }

        List<ICameraControlOption> CameraControlOptions { get; set; }
    }
}
