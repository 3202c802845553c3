/*
 * Cloneable display settings: colour held as int, label position as Vector3, hidden flag.
 */
using Witness.Framework.Interfaces.Common;
using System;

namespace Witness.Framework.Interfaces
{
    public interface IUIProperties : ICloneable
    {
        int Color { get; set; }

        Vector3 LabelPosition { get; set; }

        bool IsHidden { get; set; }
    }
}
