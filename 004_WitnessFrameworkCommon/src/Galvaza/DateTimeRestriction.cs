/*
 * Decides whether a rule may be checked at a given time, using a schedule command string. The
 * string is persisted, while the parsed schedule list is kept only in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    [XmlRoot("TimeRestriction")]
    [YAXSerializeAs("TimeRestriction")]
    public class DateTimeRestriction : IDateTimeRestriction, ICloneable
    {
        private string _lastCmd;

        public DateTimeRestriction()
        {
            ScheduleCmd = "";
            _lastCmd = "";
        }
        [XmlIgnore]
        [YAXDontSerialize]
        public List<ITaskSchedule> Schedule { get; private set; }

        [XmlElement]
        public string ScheduleCmd { get; set; }

        /// <summary>
        /// Reuses Schedule when it exists and ScheduleCmd matches _lastCmd. Otherwise it splits
        /// ScheduleCmd on " ^ " and builds one TaskSchedule per part. It returns true only when
        /// every part is live at time, so "A ^ B" needs both A and B live.
        /// </summary>
        public bool CanCheckRule(DateTime time)
        {
            if (Schedule != null && _lastCmd == ScheduleCmd)
            {
                return Schedule.All(s => s.IsLive(time));
            }

            Schedule = new List<ITaskSchedule>();
            Schedule.AddRange(ScheduleCmd.Split(new[] {" ^ "}, StringSplitOptions.None).Select(s => new TaskSchedule(s)));
            return Schedule.All(s => s.IsLive(time));                
        }

        /// <summary>
        /// Shallow copy: the clone shares the parsed Schedule list with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
