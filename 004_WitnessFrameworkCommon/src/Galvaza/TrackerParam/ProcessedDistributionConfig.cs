/*
 * Distribution settings. A new instance uses Port 4301 and Format 10, has the processed LUT active
 * at gain 255, and has TTL -1. Active and Source are excluded from YAXLib serialization, so an
 * instance loaded from XML keeps the constructor values false and Processed for them.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class ProcessedDistributionConfig : Config, IProcessedDistributionConfig
    {
        public ProcessedDistributionConfig()
        {
            Active = false;
            Address = "239.192.43.78";
            Available = true;
            Format = 10;
            Port = 4301;
            Source = DistSource.Processed;
            TTL = -1;
            ProcessedLUTActive = true;
            ProcessedLUTGain = 255;
        }

        [YAXDontSerialize]
        public bool Active { get; set; }

        public string Address { get; set; }

        public bool Available { get; set; }

        public int Debug { get; set; }

        public int Format { get; set; }

        public int Port { get; set; }

        /// <summary>
        /// ProcessedLUTActive, ProcessedLUTGain and TTL fall back to true, 255 and -1 when they are
        /// missing from the XML.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool ProcessedLUTActive { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = 255)]
        public int ProcessedLUTGain { get; set; }

        [YAXDontSerialize]
        public DistSource Source { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = -1)]
        public int TTL { get; set; }

        public override string ToString()
        {
            return StringFormatProperties(typeof(ProcessedDistributionConfig));
        }

        /// <summary>
        /// This is a shallow copy. The members are value types or immutable strings, so the copy
        /// shares no mutable state with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
