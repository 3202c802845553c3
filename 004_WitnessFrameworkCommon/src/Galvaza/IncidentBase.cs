/*
 * Holds one incident record with its identity, origin, type, severity, timing, repeat count and
 * position, built either fresh or as a copy of any IIncident. Both non-default constructors chain
 * to the parameterless one first, so its defaults are in place before the specific values
 * overwrite them. Properties marked CSVExport carry an Order number; Id, Count, Destination,
 * Location and HasPosition carry none.
 */
using System;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    public class IncidentBase : IIncident
    {
        private int _count;

        public IncidentBase()
        {
            Id = Guid.NewGuid();
            Source = Guid.Empty;
            Source2 = string.Empty;
            CreatedTime = DateTime.UtcNow;
            LastSeenTime = DateTime.UtcNow;
            Count = 1;
        }

        public IncidentBase(Guid id)
            : this()
        {
            Id = id;
        }

        public IncidentBase(IIncident incident)
            : this()
        {
            // An incoming Guid.Empty id is replaced with a new Guid, so the copy never carries an
            // empty Id; a null incident throws on this first member access.
            Id = incident.Id != Guid.Empty ? incident.Id : Guid.NewGuid();
            AlarmId = incident.AlarmId;
            Description = incident.Description;
            Destination = incident.Destination;
            Type = incident.Type;
            Severity = incident.Severity;
            Source = incident.Source;
            Source2 = incident.Source2;
            CreatedTime = incident.CreatedTime;
            // Unlike CreatedTime, LastSeenTime is not copied but reset to the current UTC time at
            // the moment of copying.
            LastSeenTime = DateTime.UtcNow;
            Count = incident.Count;
            RuleId = incident.RuleId;
            Location = incident.Location;
            HasPosition = incident.HasPosition;
        }

        public Guid Id { get; set; }

        [CSVExport(Order = 1)]
        public string Description { get; set; }

        [CSVExport(Order = 2)]
        public Guid Source { get; set; }

        [CSVExport(Order = 3)]
        public string Source2 { get; set; }

        [CSVExport(Order = 4)]
        public LogType Type { get; set; }

        [CSVExport(Order = 5)]
        public LogSeverity Severity { get; set; }

        [CSVExport(Order = 6)]
        public DateTime CreatedTime { get; set; }

        [CSVExport(Order = 7)]
        public DateTime LastSeenTime { get; set; }

        public int Count
        {
            get { return _count; }
            // The write goes through Interlocked.Exchange so it is atomic, while the getter is a
            // plain field read.
            set { System.Threading.Interlocked.Exchange(ref _count, value); }
        }

        public LogDestination Destination { get; set; }

        public void SetSource2(Type type, int id)
        {
            // Joins the type's short name and the id with a question mark, e.g.
            // SetSource2(typeof(IncidentBase), 7) stores "IncidentBase?7".
            Source2 = type.Name + "?" + id;
        }

        [CSVExport(Order = 8)]
        public int RuleId { get; set; }

        [CSVExport(Order = 9)]
        public Int64 AlarmId { get; set; }

        public Vector3 Location { get; set; }
        public bool HasPosition { get; set; }
    }
}
