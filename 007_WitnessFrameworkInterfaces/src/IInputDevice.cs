/*
 * Describes an input device: id, name, type, provider name, protocol and a speed factor.
 */
namespace Witness.Framework.Interfaces
{
    public interface IInputDevice
    {
        int Id { get; set; }

        string Name { get; set; }

        InputDeviceType Type { get; set; }

        string ProviderName { get; set; }                

        Enums.ProtocolTypes ProtocolType { get; set; }

        /// <summary>
        /// A byte, so the factor is limited to 0 to 255.
        /// </summary>
        byte SpeedFactor { get; set; }        
    }
}
