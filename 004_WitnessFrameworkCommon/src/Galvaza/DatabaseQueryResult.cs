/*
 * Holds the outcome of a database query: the tracks and incidents found, keyed by Guid, the query
 * that produced them, an origin, and count and classification data. It also carries error and
 * truncation flags, and the chunk number out of the expected total.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Common.Models;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Core.Extensions;

namespace Witness.Framework.Common.Galvaza
{
    public class DatabaseQueryResult : IDatabaseQueryResult
    {
        #region Construction
        /// <summary>
        /// Starts with empty track and incident dictionaries, no error, and chunk 1 of 1, so a
        /// fresh result reads as a complete, single-chunk answer. CountClassify stays null until
        /// set.
        /// </summary>
        public DatabaseQueryResult()
        {
            Tracks = new Dictionary<Guid, IConsolidatedTrack>();
            Incidents = new Dictionary<Guid, IIncident>();
            Error = false;
            ExpectedChunks = 1;
            CurrentChunk = 1;
        }
        #endregion

        #region IDatabaseQueryResult Members

        public bool Error { get; set; }

        public bool Truncated { get; set; }

        public Dictionary<Guid, IConsolidatedTrack> Tracks { get; set; }

        public Dictionary<Guid, IIncident> Incidents { get; set; }

        public IDatabaseQueryData Query { get; set; }

        public ICoordinates Origin { get; set; }

        public List<ILaneSectionCountClassifyData> CountClassify { get; set; }


        public uint ExpectedChunks { get; set; }
        public uint CurrentChunk { get; set; }
        #endregion
    }
}
