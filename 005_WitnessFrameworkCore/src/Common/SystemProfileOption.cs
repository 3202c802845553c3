/*
 * Holds one named profile option with its index, parent index and relay input id; when the XML
 * omits the relay input id, YAXLib ignores the gap and assigns -1.
 */
using Witness.Framework.Interfaces;
using YAXLib;

namespace Witness.Framework.Core.Common
{
    public class SystemProfileOption : ISystemProfileOption
    {
        public int Index { get; set; }
        public int ParentIndex { get; set; }
        public string Name { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = -1)]
        public int RelayInputId { get; set; }
    }
}
