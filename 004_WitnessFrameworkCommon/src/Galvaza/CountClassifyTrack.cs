/*
 * Summarises successive readings of one track. The constructor takes the first reading, and later
 * readings go to Update, which always refreshes lane, speed, time and status. Update skips the
 * size statistics when the track is deleted or has changed section. Size is the range-corrected
 * diagonal of the range and azimuth extents, and the maximum and running mean are kept over the
 * counted readings.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using System;


namespace Witness.Framework.Common.Galvaza
{
	public class CountClassifyTrack
	{
		public Guid UniqueId { get; private set; }
		public double SpeedMps { get; private set; }
		public DateTime RecordedTime { get; private set; }
		public TrackStatus Status { get; private set; }
		public ILaneTrack LaneInfo { get; private set; }

		public int Seen { get; private set; }


		public double MaxRecordedSize { get; private set; }
		public double AvgRecordedSize { get; private set; }


		public CountClassifyTrack(ITrack track)
		{
			UniqueId = ((IObjectBase)track).UniqueId;
			SpeedMps = track.SpeedMps;
			RecordedTime = track.RecordedTime;
			Status = track.Status;
			LaneInfo = track.LaneInfo;

			Seen = 1;

			var recordedSize = CalculateSize(track);

			MaxRecordedSize = recordedSize;
			AvgRecordedSize = recordedSize;
		}


		public void Update(ITrack track)
		{
			LaneInfo = track.LaneInfo;
			SpeedMps = track.SpeedMps;
			RecordedTime = track.RecordedTime;
			Status = track.Status;


			if (Status == TrackStatus.Deleted)
				return;

			if (LaneInfo.ChangedSectionID)
				return;


			Seen++;

			var recordedSize = CalculateSize(track);

			if (recordedSize > MaxRecordedSize)
			{
				MaxRecordedSize = recordedSize;
			}

			// Running mean: Seen was already incremented, so an average of 4 over 2 readings and a
			// new size of 7 give (4*2+7)/3 = 5.
			AvgRecordedSize = ((AvgRecordedSize * (Seen - 1)) + recordedSize) / Seen;
		}


		private static double CalculateSize(ITrack track)
		{
			// The factor drops by 0.002 per metre, so a range of 100 m gives 0.8.
			var rangeCorrection = 1 - 0.002 * track.RangeMetres;

			var geometricSize = Math.Sqrt(Math.Pow(track.SizeRangeMetres, 2) + Math.Pow(track.SizeAzimuthMetres, 2));

			return rangeCorrection * geometricSize;
		}
	}
}
