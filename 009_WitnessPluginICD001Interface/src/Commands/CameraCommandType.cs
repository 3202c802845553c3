/*
 * Camera command kinds; ManualOverride is the only one, so it is the default value.
 */
namespace Witness.Plugin.ICD001Interface.Commands
{
    public enum CameraCommandType
    {
        ManualOverride
    }
}
