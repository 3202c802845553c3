using System;
using System.Linq;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    public class LaneblockTrack : ILaneblockTrack
    {
        private int _seen;
        private int _sampled;
        private bool _canBeCounted;

        public LaneblockTrack(ITrack track, ICountClassify countConfig)
        {
            UniqueId = track.UniqueId;
            LaneId = track.LaneInfo.LaneID;
            SectionId = track.LaneInfo.SectionID;

            //always allow tracks to generate initial size classification, so if its dropped off it has received a classification before it was removed
            Update(track, countConfig);
        }

        public Guid UniqueId { get; private set; }

        public int LaneId { get; set; }
        public int SectionId { get; set; }
        public DateTime RecordedTime { get; private set; }
        public double AvgRecordedSize { get; private set; }
        public double AvgSpeedMps { get; private set; }
        public string SizeClassification { get; set; }

        public bool CanBeCounted
        {
            // Once Counted is set, this reads false no matter what the stored flag holds.
            get { return _canBeCounted && !Counted; }
            set { _canBeCounted = value; }
        }

        public bool Counted { get; set; }

        public ILaneblockTrack Update(ITrack track, ICountClassify countConfig)
        {
            RecordedTime = track.RecordedTime;

            // RecordedTime is updated even for lost tracks, before this early return.
            if (track.Status == TrackStatus.Lost) return this; //dont update lanes with lost tracks
            _seen++;

            // With a null config the track never becomes countable and never gets a size or speed.
            if (countConfig == null || _seen < countConfig.MinimumSightings) return this; //if we havent seen this track enough time yet, then exit out (but leave it in the collection

            CanBeCounted = true;

            // Running mean over _sampled, e.g. a previous average of 20 after 2 samples plus a new
            // 26 at _sampled 3 gives (20*2+26)/3 = 22. Only sightings that reached MinimumSightings
            // contribute to _sampled and to the sum.
            _sampled++;
            AvgSpeedMps = (AvgSpeedMps * (_sampled - 1) + track.SpeedMps) / _sampled;
            var size = CalculateSize(track);
            AvgRecordedSize = (AvgRecordedSize * (_sampled - 1) + size) / _sampled;

            // The first matching band wins, so overlapping MinSize/MaxSize ranges resolve by list
            // order. If no band matches, the previous classification is kept.
            var sizeClassification = countConfig.SizeClassifications.FirstOrDefault(c => AvgRecordedSize >= c.MinSize && AvgRecordedSize <= c.MaxSize);
            if (sizeClassification != null)
                SizeClassification = sizeClassification.ClassificationName;

            return this;
        }

        private static double CalculateSize(ITrack track)
        {
            var size = Math.Sqrt(Math.Pow(track.SizeRangeMetres, 2) + Math.Pow(track.SizeAzimuthMetres, 2));
            // The reduction is 0.2% per metre, e.g. 100 m gives 0.8. At 500 m the modifier reaches
            // 0 and beyond that it goes negative.
            var modifier = 1 - .002 * track.RangeMetres; //if its further away, it will sample fewer pixels and thus look smaller on the radar
            return modifier * size;
        }

        public override string ToString()
        {
            return "Track Id: " + UniqueId + " - Lane Id:" + LaneId + "(" + SizeClassification + ")";
        }
    }
}
