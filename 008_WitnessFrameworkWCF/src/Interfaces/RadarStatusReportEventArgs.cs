/*
 * Wraps a sequence of radar status reports as event data; the sequence is kept exactly as passed,
 * so it is neither enumerated nor copied here.
 */
#region

using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Witness.Framework.Interfaces;

#endregion

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class RadarStatusReportEventArgs:System.EventArgs
    {
        public RadarStatusReportEventArgs(IEnumerable < IRadarStatusReport > statusReport)
        {
            StatusReport = statusReport;
        }

        [DataMember]
        public IEnumerable < IRadarStatusReport > StatusReport { get; set; }
    }
}
