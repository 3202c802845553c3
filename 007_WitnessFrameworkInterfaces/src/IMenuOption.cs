/*
 * A named menu entry, found by Index and linked to its parent through ParentIndex.
 */
using System;

namespace Witness.Framework.Interfaces
{
    public interface IMenuOption
    {
        int Index { get; set; }
        int ParentIndex { get; set; }
        string Name { get; set; }
    }
}
