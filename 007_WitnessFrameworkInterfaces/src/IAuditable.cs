using System;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// An object whose edits are recorded: who, when and from where.
    /// </summary>
    public interface IAuditable
    {
        string EditedBy { get; set; }

        DateTime EditedTime { get; set; }

        string Source { get; set; }

        bool CanAudit { get; }
    }
}
