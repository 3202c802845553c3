/*
 * Describes a tag preset by name, description and threat type, all written by YAXLib as attributes
 * of the preset element; its string form is just Name.
 */
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Core.Common
{
    public class TagPreset
    {
        [YAXAttributeForClass]
        public string Name { get; set; }

        [YAXAttributeForClass]
        public string Description { get; set; }

        [YAXAttributeForClass]
        public ThreatTypes ThreatType { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
