/*
 * Clutter map settings. A new instance is active and available, with StartupRevs 4, TimeConstant
 * 0.9, TimeConstantStartup 0.5, UseFloor 0, SlowDecay 0.0 and LoadFromFile "clutter.dat". The four
 * Hold values are not set and start at 0.
 */
using YAXLib;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class ClutterMapConfig : Config
    {
        public ClutterMapConfig()
        {
            Active = true;
            Available = true;
            StartupRevs = 4;
            TimeConstant = 0.9;
            TimeConstantStartup = 0.5;
            UseFloor = 0;
            LoadFromFile = "clutter.dat";
            SlowDecay = 0.0;
        }

        /// <summary>
        /// Active and SlowDecay fall back to true and 0.0 when they are missing from YAXLib XML,
        /// rather than failing the load.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool Active { get; set; }

        public bool Available { get; set; }

        public double HoldAzimuthMult { get; set; }

        public double HoldRangeMult { get; set; }

        public double HoldShadowAdd { get; set; }

        public double HoldShadowMult { get; set; }

        public int StartupRevs { get; set; }

        public double TimeConstant { get; set; }

        public double TimeConstantStartup { get; set; }

        public string LoadFromFile { get; set; }

        public int UseFloor { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 0.0)]
        public double SlowDecay { get; set; }

        public override string ToString()
        {
            return StringFormatProperties(typeof(ClutterMapConfig));
        }

        /// <summary>
        /// This is a shallow copy. The only reference-type member is the immutable LoadFromFile
        /// string, so changing the copy does not affect the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
