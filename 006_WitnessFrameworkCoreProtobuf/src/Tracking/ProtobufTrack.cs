using System;
using Witness.Framework.Core.Protobuf.Interfaces;
using Witness.Framework.Core.Protobuf.Interfaces.Tracking;
using Witness.Framework.Interfaces;
using ProtoBuf;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Protobuf.Tracking
{
	/// <summary>
	/// Tags 1-25 are the wire contract for tracks. Position is tag 20 on the private field because
	/// the interface-typed property cannot be serialized directly.
	/// </summary>
	[ProtoContract]
	public class ProtobufTrack : IProtobufTrack
	{
		#region Variables

		[ProtoMember(20)]
		private ProtobufVector _position;

		#endregion

		#region Constructors

		public ProtobufTrack() { }

		/// <summary>
		/// Copies an internal track into the wire form. Status, SdRange, SdAzimuth, SdAzimuthSize,
		/// Position and the NTP fields are not set here and keep their defaults.
		/// </summary>
		public ProtobufTrack(ITrack track)
		{
			// The cast requires the track to also implement IObjectBase, otherwise this throws
			// InvalidCastException.
			UniqueId = ((IObjectBase)track).UniqueId.ToString();
			TrackId = track.TrackId;
			SenderId = track.SenderId;
			ChannelId = track.ChannelId;
			SpeedMps = track.SpeedMps;
			// Converts to milliseconds since 1970-01-01, with no time-zone conversion applied to
			// RecordedTime. For example, 1970-01-01 00:00:01.5 gives 1500. A time before 1970
			// gives a negative value, so the ulong result is not meaningful.
			RecordedTime = (ulong)(track.RecordedTime - new DateTime(1970, 1, 1)).TotalMilliseconds;
			RangeMetres = track.RangeMetres;
			// The wire name BearingDegrees carries the internal AzimuthDegrees.
			BearingDegrees = track.AzimuthDegrees;
			Coasts = track.Coasts;
			SizeRangeMetres = track.SizeRangeMetres;
			SizeAzimuthDegrees = track.SizeAzimuthDegrees;
			Weight = track.Weight;
			Strength = track.Strength;
			SdRangeSize = track.SdRangeSize;
			// The wire name CourseDegrees carries the internal DirectionDegrees.
			CourseDegrees = track.DirectionDegrees;
			// The enum is sent as its int value, so reordering ClassificationType changes the
			// meaning of stored or sent values.
			Classification = (int)track.ClassificationType;
			ClassificationProbability = track.ClassificationProbability;
			ExpiryPeriod = (uint)track.ExpiryPeriod;
		}

		#endregion
		#region IProtobufTrack Members

		/// <summary>
		/// Self generated with ObjectBase.
		/// </summary>
		[ProtoMember(1)]
		public string UniqueId { get; set; }

		/// <summary>
		/// Unique per channel, or a session-unique identifier if using a combined processor
		/// </summary>
		[ProtoMember(2)]
		public int TrackId { get; set; }

		/// <summary>
		/// The actual sender (tracker) that sent the tracking data
		/// </summary>
		[ProtoMember(3)]
		public int SenderId { get; set; }

		/// <summary>
		/// The processing channel or the systemwide processing channel if combined
		/// </summary>
		[ProtoMember(4)]
		public int ChannelId { get; set; }

		/// <summary>
		/// Tracked speed in m/s
		/// </summary>
		[ProtoMember(5)]
		public double SpeedMps { get; set; }

		/// <summary>
		/// Recorded time in milliseconds since 1970-01-01
		/// </summary>
		[ProtoMember(6)]
		public ulong RecordedTime { get; set; }

		/// <summary>
		/// Range from the radar in metres
		/// </summary>
		[ProtoMember(7)]
		public double RangeMetres { get; set; }

		/// <summary>
		/// Bearing from the radar in degrees
		/// </summary>
		[ProtoMember(8)]
		public double BearingDegrees { get; set; }

		[ProtoMember(9)]
		public int Coasts { get; set; }

		/// <summary>
		/// Filtered Size range in Metres
		/// </summary>
		[ProtoMember(10)]
		public double SizeRangeMetres { get; set; }

		/// <summary>
		/// Filtered Size azimuth in Degrees
		/// </summary>
		[ProtoMember(11)]
		public double SizeAzimuthDegrees { get; set; }

		/// <summary>
		/// Target weight
		/// </summary>
		[ProtoMember(12)]
		public uint Weight { get; set; }

		/// <summary>
		/// Target strength
		/// </summary>
		[ProtoMember(13)]
		public uint Strength { get; set; }

		[ProtoMember(14)]
		public TrackStatus Status { get; set; }

		[ProtoMember(15)]
		public double SdRange { get; set; }
		[ProtoMember(16)]
		public double SdAzimuth { get; set; }
		[ProtoMember(17)]
		public double SdRangeSize { get; set; }
		[ProtoMember(18)]
		public double SdAzimuthSize { get; set; }
		[ProtoMember(19)]
		public double CourseDegrees { get; set; }

        /// <summary>
        /// The setter keeps only ProtobufVector. Other IProtobufVector implementations become null.
        /// </summary>
        public IProtobufVector Position {
            get { return _position; }
			set { _position = value as ProtobufVector; }
		}
		[ProtoMember(21)]
		public uint NTPSeconds { get; set; }
		[ProtoMember(22)]
		public uint NTPSplitSeconds { get; set; }

		[ProtoMember(23)]
		public int Classification { get; set; }
		[ProtoMember(24)]
		public double ClassificationProbability { get; set; }
		[ProtoMember(25)]
		public uint ExpiryPeriod { get; set; }

		#endregion
	}
}
