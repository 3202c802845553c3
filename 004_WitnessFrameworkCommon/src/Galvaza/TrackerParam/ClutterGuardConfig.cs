/*
 * Clutter guard settings. A new instance is inactive, with Threshold 40, NoiseGain 1.0, SignalGain
 * 1.3, SignalOffset 20 and SignalSpread 2. ToString formats through the inherited
 * StringFormatProperties.
 */
using YAXLib;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class ClutterGuardConfig : Config
    {
        public ClutterGuardConfig()
        {
            Active = false;
            Subtract = false;
            NoiseMode = 0;
            Threshold = 40;
            NoiseGain = 1.0;
            SignalGain = 1.3;
            SignalOffset = 20;
            SignalSpread = 2;
            NoiseMinValue = 0;
        }

        public bool Active { get; set; }

        /// <summary>
        /// When Subtract or NoiseMinValue is missing from YAXLib XML, the given default is used
        /// instead of raising an error, so files without these elements still load.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool Subtract { get; set; }

        public int NoiseMode { get; set; }

        public int Threshold { get; set; }

        public double NoiseGain { get; set; }

        public double SignalGain { get; set; }

        public int SignalOffset { get; set; }

        public int SignalSpread { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int NoiseMinValue { get; set; }

        public override string ToString()
        {
            return StringFormatProperties(typeof(ClutterGuardConfig));
        }
    }
}
