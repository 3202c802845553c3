using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    /// <summary>
    /// Count and classification data of a lane block for the period from Start to End.
    /// </summary>
    public class OnLaneBlockCountClassifyUpdatedEventArgs : System.EventArgs
    {
        public OnLaneBlockCountClassifyUpdatedEventArgs(DateTime start, DateTime end, IEnumerable<ILaneSectionCountClassifyData> countClassifyData)
        {
            Start = start;
            End = end;
            CountClassifyData = countClassifyData;
        }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        public IEnumerable<ILaneSectionCountClassifyData> CountClassifyData { get; private set; }
    }
}
