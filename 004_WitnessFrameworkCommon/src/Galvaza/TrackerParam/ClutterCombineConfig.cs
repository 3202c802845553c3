/*
 * Holds clutter-combine settings whose ToString lists every public property alphabetically as name
 * = [value] lines, filtering none.
 */
using YAXLib;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class ClutterCombineConfig : Config
    {
        public ClutterCombineConfig()
        {
            this.Active = true;
            this.GainA = 1;
            this.GainB = -1;
            this.Mode = 0;
        }

        /// <summary>
        /// When YAXLib deserializes without this element it raises no error and uses true.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool Active { get; set; }
        public double GainA { get; set; }
        public double GainB { get; set; }
        public int Mode { get; set; }

        public override string ToString()
        {
            return StringFormatProperties(typeof(ClutterCombineConfig), new string[] { });
        }
    }
}
