/*
 * Turns one panel radar report into an ITrack. The constructor negates the Y coordinate and Y
 * velocity, classifies the track by length, and derives range, azimuth, size and speed in the
 * radar's own frame. SetGlobalPosition later places the track in a global frame and in geographic
 * coordinates, using a supplied position, an angular offset and an origin. Setting SenderId or
 * TrackId recomputes SearchId, which packs both values into one int. Only members marked
 * DataMember take part in data-contract serialization.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.PanelRadar
{
	[DataContract]
	public class PanelRadarTrack : ObjectBase, ITrack
	{
		public Guid LastUniqueId { get; set; }
		#region Constructor

		public PanelRadarTrack(int senderId, int trackId, double length, double yVelocity, double xVelocity, double yCoordinate, double xCoordinate, DateTime timestamp)
		{
			XPosition = xCoordinate;
			// Y values are negated before anything is derived from them, so range, azimuth and
			// speed below all use the flipped axis.
			YPosition = -yCoordinate;

			XVelocity = xVelocity;
			YVelocity = -yVelocity;

			SenderId = senderId;
			TrackId = trackId;

			Status = TrackStatus.New;
			ExpiryPeriod = 1000;
			RecordedTime = timestamp;

			ClassificationType = ClassificationTypes.Unclassified;
			// Lengths below 1, or within 1e-10 of 1.4, stay Unclassified. Lengths strictly between
			// 1 and 3.2, and lengths above 3.2, become Vehicle. A length of exactly 1 or exactly
			// 3.2 matches no branch and keeps the Unclassified set just above. For example, 2.0
			// gives Vehicle and 1.0 gives Unclassified.
			if (length < 1 || Math.Abs(length - 1.4) < 0.0000000001) // hack...
			{
				ClassificationType = ClassificationTypes.Unclassified;
			}
			else if (length > 1 && length < 3.2)
			{
				ClassificationType = ClassificationTypes.Vehicle;
			}
			else if (length > 3.2)
			{
				ClassificationType = ClassificationTypes.Vehicle;
			}

			ClassificationProbability = 1;
			PredictedPosition = default(Vector3);
			

			// SizeAzimuthMetres is fixed at 1, so SizeAreaMetres always equals the reported
			// length; a length of 4.5 gives an area of 4.5.
			SizeRangeMetres = length;
			SizeAzimuthMetres = 1;
			SizeAreaMetres = SizeRangeMetres*SizeAzimuthMetres;

			// These are Stopwatch ticks, not DateTime ticks; their duration depends on
			// Stopwatch.Frequency.
			CreatedTickCount = Stopwatch.GetTimestamp();

			// Range and azimuth use the already negated Y. For example, x = 3 and a reported y of
			// -4 give YPosition 4, range 5 and an azimuth of about 53.13 degrees, measured from
			// the X axis towards Y.
			RangeMetres = Math.Sqrt(Math.Pow(YPosition, 2) + Math.Pow(XPosition, 2));
			AzimuthDegrees = Math.Atan2(YPosition, XPosition)*180/Math.PI;
			BearingDegrees = AzimuthDegrees;

			// Speed is the magnitude of the velocity, so the Y sign flip does not change it.
			SpeedMps = Math.Sqrt(Math.Pow(YVelocity, 2) + Math.Pow(XVelocity, 2));
		}

		#endregion
		/// <summary>
		/// Builds a new vector on each read from the stored X and the negated Y, with Z always 0.
		/// </summary>
		public Vector3 RadarRelativePosition
		{
			get
			{
				return new Vector3
				{
					X = XPosition,
					Y = YPosition,
					Z = 0
				};
			}
		}

		[DataMember]
		public Vector3 Position { get; set; }

		[DataMember]
		public ICoordinates GeoCoordinates { get; private set; }

		public int? ZOrder
		{
			get; set;
		}

		/// <summary>
		/// Replaces Position with the result of adding offset to it; the radar-relative values and
		/// GeoCoordinates stay unchanged.
		/// </summary>
		public void Move(Vector3 offset)
		{
			Position = Position.Plus(offset);
		}

		#region ITrack

		/// <summary>
		/// The TrackId and SenderId setters both rebuild SearchId, so it reflects the current pair
		/// whichever one is set last.
		/// </summary>
		[DataMember]
		public int TrackId
		{
			get { return _trackId; }
			set
			{
				_trackId = value;
				SearchId = GetSearchId();
			}
		}

		[DataMember]
		public int SenderId
		{
			get { return _senderId; }
			set
			{
				_senderId = value;
				SearchId = GetSearchId();
			}
		}

		[DataMember]
		public int ChannelId { get; set; }

		[DataMember]
		public int SearchId { get; private set; } // Only used in searches to track factory. Real track ids are never overriden.

		[DataMember]
		public double SpeedMps { get; set; }

		[DataMember]
		public double DirectionRad { get; set; }

		[DataMember]
		public double DirectionDegrees { get; set; }

		[DataMember]
		public double RangeMetres { get; set; }

		[DataMember]
		public double BearingDegrees { get; private set; }

		[DataMember]
		public double SizeRangeMetres { get; private set; }

		[DataMember]
		public double SdRange { get; private set; }

		[DataMember]
		public double SdRangeSize { get; private set; }

		[DataMember]
		public double SdAzimuth { get; private set; }

		[DataMember]
		public double SdAzimuthSize { get; private set; }

		[DataMember]
		public double? RecordedSizeRangeMetres { get; set; }

		[DataMember]
		public double SizeAzimuthDegrees { get; private set; }

		[DataMember]
		public double SizeAzimuthMetres { get; private set; }

		[DataMember]
		public double SizeAreaMetres { get; private set; }

		[DataMember]
		public double AdjustedSizeAreaMetres { get; private set; }

		public uint Seen { get; set; }

		[DataMember]
		public uint Strength { get; set; }

		[DataMember]
		public DateTime RecordedTime { get; set; }

		[DataMember]
		public TrackStatus Status { get; set; }

		[DataMember]
		public ITrackThreat Threat { get; set; }

		[DataMember]
		public TrackFlags Flags { get; set; }

		/// <summary>
		/// Relies on the AzimuthDegrees and RangeMetres set by the constructor. The offset is in
		/// radians, since it is added to the azimuth after conversion to radians.
		/// </summary>
		public void SetGlobalPosition(IVector3 position, double offset, ICoordinates origin)
		{
			// Places the track at position plus RangeMetres along the rotated azimuth, with the
			// sine feeding X and the cosine feeding Y; the height is taken unchanged from
			// position.
			Position = new Vector3
			{
				X = position.X + (Math.Sin(AzimuthDegrees * Math.PI / 180 + offset) * RangeMetres),
				Y = position.Y + (Math.Cos(AzimuthDegrees * Math.PI / 180 + offset) * RangeMetres),
				Z = position.Z
			};

			// The heading comes from the stored velocity with its negated Y, is shifted by the
			// same offset, and is then converted to degrees.
			DirectionRad = -Math.Atan2(-YVelocity, XVelocity) + offset;
			DirectionDegrees = DirectionRad * 180 / Math.PI;

			var x = Position.X;
			var y = Position.Y;
			// Turns the global X and Y into a bearing measured clockwise from +Y. A point at (0,
			// 10) gives atan2 = pi/2 and so bearing 0, while a point at (10, 0) gives bearing
			// pi/2. The distance is measured from the global frame's zero point.
			var bearing = (Math.PI / 2) - Math.Atan2(y, x);
			var distance = Math.Sqrt((x * x) + (y * y));

			GeoCoordinates = origin.BearingAndDistanceToCoordinates(bearing, distance);


		}
		[DataMember]
		public string Tag { get; set; }

		private List<int> _areas;
		/// <summary>
		/// The list is created on first read, so Areas never returns null.
		/// </summary>
		public List<int> Areas { get { return _areas ?? (_areas = new List<int>()); } }

		[DataMember]
		public ILaneTrack LaneInfo { get; set; }

		[DataMember]
		public IList<IRuleData> TrackData { get; set; }

		[DataMember]
		public ClassificationTypes ClassificationType { get; set; }

		[DataMember]
		public double ClassificationProbability { get; set; }

		[DataMember]
		public int Coasts { get; private set; }

		[DataMember] 
		public bool IsCoasting { get; set; }

		[DataMember]
		public uint Weight { get; set; }

		[DataMember]
		public uint AdjustedWeight { get; private set; }

		[DataMember]
		public uint AdjustedStrength { get; private set; }

		[DataMember]
		public double AzimuthDegrees { get; private set; }

		public Vector3 PredictedPosition { get; set; }

		/// <summary>
		/// Always returns RecordedTime; any value assigned is discarded.
		/// </summary>
		public DateTime NtpDateTime { get { return RecordedTime; } set { } }

		[DataMember]
		public long CreatedTickCount { get; set; }

		[DataMember]
		public int NumDetectionsPQ { get; set; }

		[DataMember]
		public int ExpiryPeriod { get; set; }

		public DateTime LastSentinelUpdate { get; set; }

		[DataMember]
		public TrackSourceType SourceType { get; set; }

		/// <summary>
		/// These radar-frame values come from the constructor, with Y already negated. They lack
		/// DataMember, so data-contract serialization leaves them out.
		/// </summary>
		public double XPosition { get; private set; }

		public double YPosition { get; private set; }

		public double XVelocity { get; private set; }

		public double YVelocity { get; private set; }
		#endregion

		/// <summary>
		/// MemberwiseClone makes a shallow copy, so reference members such as Threat, TrackData,
		/// LaneInfo and an already created Areas list are shared with the clone.
		/// </summary>
		public ITrack Clone()
		{
			return MemberwiseClone() as ITrack;
		}

		private int _trackId;
		private int _senderId;

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return MemberwiseClone();
		}

		#endregion

		/// <summary>
		/// Copies the first two bytes of SenderId into the low half and the first two bytes of
		/// TrackId into the high half. On little-endian hardware these are the low 16 bits of each,
		/// so SenderId 5 and TrackId 3 give 3 * 65536 + 5 = 196613. Higher bits are dropped, and a
		/// TrackId low half of 0x8000 or more makes the result negative.
		/// </summary>
		private int GetSearchId()
		{
			var bytes = new byte[4];
			Buffer.BlockCopy(BitConverter.GetBytes(SenderId), 0, bytes, 0, 2);
			Buffer.BlockCopy(BitConverter.GetBytes(TrackId), 0, bytes, 2, 2);

			return BitConverter.ToInt32(bytes, 0);
		}
	}
}
