/*
 * Works on radar tracks: scoring how well a new observation matches a track, projecting the
 * track's position forward along its heading, and measuring the angle between two headings.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Extensions
    {
    public static class TrackExtension
        {
            public static double Correlate(this ITrack original, ITrack newObservation)
            {
            // Speed is the only feature passed to the correlation, so tracks are compared on speed
            // alone.
            var originalParams = new List<double> { original.SpeedMps };
            var newObservationParams = new List<double> { newObservation.SpeedMps };

            var corellationScore = Utility.CorrelateFeatures(originalParams, newObservationParams);

            return corellationScore;
        }

            public static void UpdatePredictedPosition(this ITrack track, DateTime now)
            {
                // Distance is speed times elapsed time: 10 m/s with 2.5 s since RecordedTime moves
                // the prediction 25 along DirectionRad.
                track.PredictedPosition = track.Position.FromHeadingAndDistance(track.DirectionRad,
                    track.SpeedMps*(now - track.RecordedTime).TotalSeconds);
            }

            public static void UpdatePredictedPosition(this ITrack track, double positionPredictionTime)
            {
                track.PredictedPosition = track.Position.FromHeadingAndDistance(track.DirectionRad,
                    track.SpeedMps*positionPredictionTime);
            }

            public static void UpdatePredictedPosition(this ITrack track, double positionPredictionTime, double newSpeedObservation)
            {
                // Uses the supplied speed instead of the track's own SpeedMps.
                track.PredictedPosition = track.Position.FromHeadingAndDistance(track.DirectionRad, newSpeedObservation * positionPredictionTime);
            }

        /// <summary>
        /// For headings 350 and 10: |350-10| = 340, |340-180| = 160, 180-160 = 20 degrees.
        /// </summary>
        public static double AngleBetween(this ITrack original, ITrack newObservation)
        {
            //return the smallest difference between two headings taking into account wrap around
            return 180 - Math.Abs(Math.Abs(original.DirectionDegrees - newObservation.DirectionDegrees) - 180);
        }
        }
    }
