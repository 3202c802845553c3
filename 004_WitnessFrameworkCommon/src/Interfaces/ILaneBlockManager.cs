/*
 * Contract for the component that owns lane blocks and their sections. Lane blocks can be replaced
 * as a whole with SetLaneBlocks or changed one at a time through a service update action. They are
 * fed tracks and asked to recompute statistics and count-classify data. Events cover statistics,
 * count-classify, queue, timeout-warning and timed-out notices. Sections are looked up by numeric
 * or Guid id, and an operating mode is returned for a carriageway and section pair.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Common.Events;

namespace Witness.Framework.Common.Interfaces
{
    public interface ILaneBlockManager
    {
        List<ILaneBlock> LaneBlocks { get; }

        event EventHandler<OnLaneBlockUpdatedEventArgs> OnLaneBlockTimeoutWarning;

        event EventHandler<OnLaneBlockUpdatedEventArgs> OnLaneBlockTimedOut;

        event EventHandler<OnLaneBlockStatsUpdatedEventArgs> OnLaneBlockStatsUpdated;

        event EventHandler<OnLaneBlockCountClassifyUpdatedEventArgs> OnLaneBlockCountClassifyUpdated;

        event EventHandler<OnLaneBlockQueueEventArgs> OnLaneBlockQueue;

        void UpdateTrackInfo(ITrack track);

        void UpdateLaneBlock(ILaneBlock laneBlock, ServiceUpdateAction action);

        void UpdateLaneBlockStatistics();

        void UpdateLaneBlockCountClassify();

        ILaneBlock ChangeLaneBlockActiveStatus(int laneBlockId, int minutes);

        bool IsTrackNearQueueOnOtherCarriageway(ITrack track, double queueDetectionDistance, bool sameCarrigewayOnly = false);

        ILaneSection GetSection(int sectionId);
        ILaneSection GetSection(Guid sectionId);

        /// <summary>
        /// PrevSection and NextSection find the neighbours of a section given by Guid within a
        /// carriageway given by numeric id.
        /// </summary>
        ILaneSection PrevSection(int carriageWayId, Guid sectionId);

        ILaneSection NextSection(int carriageWayId, Guid sectionId);

        void SetLaneBlocks(List<ILaneBlock> laneBlocks);

        CarriageWayOperatingModes GetOperatingMode(int carriagewayId, int sectionId);
    }
}
