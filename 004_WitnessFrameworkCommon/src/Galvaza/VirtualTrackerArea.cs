using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Common.Galvaza
{
    public class VirtualTrackerArea : IVirtualTrackerArea
    {
        /// <summary>
        /// Used to see if the area needs to be saved
        /// </summary>
        public bool Updated { get; set; }

        /// <summary>
        /// Used in the control to save the created Area Id so it can re-paired 
        /// after the virtual area config is saved
        /// </summary>
        public int CreatedAreaId { get; set; }

        public IArea Area { get; set; }
        public double Angle { get; set; }
        public int ChannelId { get; set; }
        public List<Guid> Trackers { get; set; }

        /// <summary>
        /// Trackers starts as an empty list. Area is left null until it is assigned.
        /// </summary>
        public VirtualTrackerArea()
        {
            Trackers = new List<Guid>();
        }
    }
}
