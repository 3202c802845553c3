/*
 * Config subtype that adds only an integer ChannelId.
 */
using YAXLib;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class PerChannelConfig : Config
    {
        public int ChannelId { get; set; }
    }
}
