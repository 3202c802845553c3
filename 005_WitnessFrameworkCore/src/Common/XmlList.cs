/*
 * Exposes a sequence as Items, holding the given reference itself, so a lazy query runs again on
 * each enumeration.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Core.Common
{
    public class XmlList<T> : IXmlList<T>
    {
        public XmlList(IEnumerable<T> items)
        {
            Items = items;
        }

        public IEnumerable<T> Items { get; set; }
    }
}
