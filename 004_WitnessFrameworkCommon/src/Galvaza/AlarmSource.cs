/*
 * Describes what raised an alarm, such as rule id, trigger, areas, line segment, sensor, relay,
 * asset, severity, source type and classification. It turns an alarm description template into
 * text by filling in placeholders, taking area names from the module passed to
 * GetAlarmDescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    public class AlarmSource : IAlarmSource
    {
        #region Construction
        public AlarmSource()
        {
        }

        #endregion
        #region Public Methods
        #endregion
        #region Private Methods
        #endregion
        #region Events
        #endregion
        #region Event Handlers
        #endregion
        #region Properties
        public int Id { get; set; }
        public Guid TriggerGuid { get; set; }

        public List<int> AreaIds { get; set; }
        public string SegmentName { get; set; }
        public string LineName { get; set; }

        public int SensorId { get; set; }
        public int RelayId { get; set; }

        public string AssetCode { get; set; }

        public ThreatTypes Severity { get; set; }

        public RuleSubType RuleSubType { get; set; }
        public AlarmSourceType AlarmSourceType { get; set; }
        public long CreatedTrackTickCount { get; set; }

        public ClassificationTypes ClassificationType { get; set; }

        /// <summary>
        /// Returns "N/A" for a null template; otherwise replaces each placeholder wherever it
        /// occurs, matching case exactly. For example, with Id 7, AreaIds [2,5] and module areas 5
        /// "Gate" then 2 "North", "Rule {RULEID} in {AREA} ({AREAID})" becomes "Rule 7 in
        /// Gate,North (2,5)".
        /// </summary>
        public virtual string GetAlarmDescription(string description, IPiccadillyModule config)
        {
            if (description == null)
                return "N/A";

            List<IArea> areas = null;

            // Without a module, its Areas or AreaIds, {AREA} becomes empty. {AREAID} is still
            // filled from AreaIds when present, and ids that match no area are left out of {AREA}.
            if (config != null && config.Areas != null && AreaIds != null)
            {
                areas = config.Areas.Where(a => AreaIds.Contains(a.Id)).ToList();
            }

            // Format "D" writes the plain decimal number, with a minus sign when it is negative.
            var result = description.Replace("{RULEID}", Id.ToString("D"));
            result = result.Replace("{SENSORID}", SensorId.ToString("D"));
            result = result.Replace("{AREAID}", AreaIds == null ? "" : string.Join(",", AreaIds));
            result = result.Replace("{AREA}", areas == null ? "" : string.Join(",", areas.Select(a => a.Name)));
            result = result.Replace("{LINESECTION}", SegmentName ?? "");
            result = result.Replace("{LINE}", LineName ?? "");
            return result;
        }

        public Vector3 Location { get; set; }

        public object Clone()
        {
            // Shallow copy: the clone shares the AreaIds list with the original.
            return MemberwiseClone();
        }
        #endregion
    }
}
