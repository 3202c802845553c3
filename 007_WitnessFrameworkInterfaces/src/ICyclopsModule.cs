/*
 * Module configuration that gathers the cameras, camera groups, camera models, connection
 * providers and input device in one place, with timeouts, a tick time, on-screen display templates
 * and a speed unit. IIOProvider.Setup receives this whole object, so a provider can read any of
 * these lists.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    public interface ICyclopsModule : IModuleConfig, System.ICloneable, IAuditable, IObjectBase
    {
        int TickTime { get; set; }
        int VipxLoggingLevel { get; set; }
        IInputDevice InputDevice { get; set; }

        List<ICameraGroup> CameraGroups { get; set; }

        List<ICamera> Cameras { get; set; }

        List<IConnectionProvider> Providers { get; set; }

        int MinSeen { get; set; }

        int PauseTimeout { get; set; }

        int OverrideTimeout { get; set; }

        int FollowOverrideTimeout { get; set; }

        List<ICameraModel> CameraModels { get; set; }

        string OnScreenDisplayPrimaryTemplate { get; set; }

        string OnScreenDisplaySecondaryTemplate { get; set; }

        SpeedUnits OnScreenDisplaySpeedUnit { get; set; }
    }
}
