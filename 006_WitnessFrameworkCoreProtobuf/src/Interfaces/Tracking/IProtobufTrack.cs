using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Protobuf.Interfaces.Tracking
{
    /// <summary>
    /// Serialisable radar track: identifiers, kinematics relative to the radar, size and standard
    /// deviations, status, classification and timing.
    /// </summary>
    public interface IProtobufTrack : IProtobuf
	{
		string UniqueId { get; set; }
		int TrackId { get; set; }
		int SenderId { get; set; }
		int ChannelId { get; set; }
		double SpeedMps { get; set; }
		/// <summary>
		/// ProtobufTrack fills this with whole milliseconds since 1970-01-01; for example,
		/// 1970-01-01 00:00:01.5 becomes 1500.
		/// </summary>
		ulong RecordedTime { get; set; }
		double RangeMetres { get; set; }
		double BearingDegrees { get; set; }
		int Coasts { get; set; }
		double SizeRangeMetres { get; set; }
		double SizeAzimuthDegrees { get; set; }
		uint Weight { get; set; }
		uint Strength { get; set; }
		TrackStatus Status { get; set; }
		double SdRange { get; set; }
		double SdAzimuth { get; set; }
		double SdRangeSize { get; set; }
		double SdAzimuthSize { get; set; }
		double CourseDegrees { get; set; }
        IProtobufVector Position { get; set; }
        uint NTPSeconds { get; set; }
        uint NTPSplitSeconds { get; set; }

        /// <summary>
        /// Holds an enum value cast to int, so its numbers follow the enum on the source track.
        /// </summary>
        int Classification { get; set; }
        double ClassificationProbability { get; set; }
        uint ExpiryPeriod { get; set; }
	}
}
