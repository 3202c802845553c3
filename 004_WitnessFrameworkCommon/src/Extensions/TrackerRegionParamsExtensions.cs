/*
 * Maps a region's three numeric flags (Exclude, TrackCanBeCreated, TrackCanExist) to one of three
 * detection area types and back.
 */
using Witness.Framework.Common.Enums;
using Witness.Framework.Interfaces;



namespace Witness.Framework.Common.Extensions
{
    public static class TrackerRegionParamsExtensions
    {
        public static DetectionAreaTypes GetDetectionAreaType(this ITrackerRegionParams regionParams)
        {
            // Exclude equal to 1 takes precedence over the other flags. Any other Exclude value
            // counts as not excluded, and TrackCanExist is never read.
            if (regionParams.Exclude == 1)
                return DetectionAreaTypes.ExclusionType;

            return regionParams.TrackCanBeCreated == 0 ? DetectionAreaTypes.PartialExclusionType : DetectionAreaTypes.TrackingType;
        }

        public static void SetDetectionAreaType(this ITrackerRegionParams regionParams, DetectionAreaTypes type)
        {
            // Each known type writes all three flags so that GetDetectionAreaType reads it back
            // unchanged; any other enum value leaves the flags as they were.
            switch (type)
            {
                case DetectionAreaTypes.ExclusionType:
                    regionParams.Exclude = 1;
                    regionParams.TrackCanBeCreated = 0;
                    regionParams.TrackCanExist = 0;
                    break;
                case DetectionAreaTypes.PartialExclusionType:
                    regionParams.Exclude = 0;
                    regionParams.TrackCanBeCreated = 0;
                    regionParams.TrackCanExist = 1;
                    break;
                case DetectionAreaTypes.TrackingType:
                    regionParams.Exclude = 0;
                    regionParams.TrackCanBeCreated = 1;
                    regionParams.TrackCanExist = 1;
                    break;
            }
        }
    }
}
