/*
 * Debug capture settings. A new instance is active and available, with FilePrefix "debug-",
 * MaxFileSizeMB 50 and SampleEnd 15, while the azimuth range, SampleStart and Flags start at 0.
 * ToString formats through StringFormatProperties, and Clone makes a shallow copy.
 */
namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class DebugConfig : Config
    {
        public DebugConfig()
        {
            Active = true;
            Available = true;
            FilePrefix = "debug-";
            MaxFileSizeMB = 50;
            SampleEnd = 15;
        }

        public bool Active { get; set; }

        public bool Available { get; set; }

        public int AzimuthEnd { get; set; }

        public int AzimuthStart { get; set; }

        public string FilePrefix { get; set; }

        public int Flags { get; set; }

        public int MaxFileSizeMB { get; set; }

        public int SampleEnd { get; set; }

        public int SampleStart { get; set; }

        public override string ToString()
        {
            return StringFormatProperties(typeof(DebugConfig));
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
