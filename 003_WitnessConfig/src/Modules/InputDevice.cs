/*
 * A plain record of one input device's settings, with no logic. YAXLib writes every property as an
 * attribute of the device element.
 */
using YAXLib;
using Witness.Framework.Interfaces;

namespace Witness.Config.Modules
{

    public class InputDevice : IInputDevice
    {

        [YAXAttributeForClass]
        public int Id { get; set; }

        [YAXAttributeForClass]
        public string Name { get; set; }

        [YAXAttributeForClass]
        public InputDeviceType Type { get; set; }

        [YAXAttributeForClass]
        public string ProviderName { get; set; }

        [YAXAttributeForClass]
        public Witness.Framework.Interfaces.Enums.ProtocolTypes ProtocolType { get; set; }

        /// <summary>
        /// Being a byte, the value can only range from 0 to 255.
        /// </summary>
        [YAXAttributeForClass]
        public byte SpeedFactor { get; set; }

    }
}
