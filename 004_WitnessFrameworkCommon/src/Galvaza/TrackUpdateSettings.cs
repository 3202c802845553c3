/*
 * Holds one track edit: the mode, severity, tag and flags to apply, plus who made the change and
 * from where. The constructor stamps EditedTime with the current UTC time, which callers may
 * overwrite.
 */
using System;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    public class TrackUpdateSettings : ITrackUpdate
    {
        public Guid UniqueId { get; set; }
        public string EditedBy { get; set; }
        public string Source { get; set; }
        public DateTime EditedTime { get; set; }
        public bool CanAudit { get; private set; }

        public TrackUpdateMode UpdateMode { get; set; }
        public ThreatTypes Severity { get; set; }
        public string Tag { get; set; }
        public TrackFlags Flags { get; set; }

        public TrackUpdateSettings()
        {
            EditedTime = DateTime.UtcNow;
        }
    }
}
