/*
 * Declares the settable fields of one track report: an integer and a Guid identifier, X, Y and Z
 * position, heading, speed, size, classification with its probability, the sensor, latitude and
 * longitude, section, lane and Cw fields.
 */
using System;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Canary.Simulator.Interfaces
{
	public interface ITrackMessage
	{
		int TrackId { get; set; }
        Guid TrackUniqueId { get; set; }
		double X { get; set; }
		double Y { get; set; }
        double Z { get; set; }
        double DirectionDegrees { get; set; }
        double Speed { get; set; }
        double SizeInAz { get; set; }
        double SizeInRange { get; set; }
        ClassificationTypes ClassificationType { get;set; }
        double ClassificationProbability { get; set; }
        int SensorId { get; set; }
        double Latitude { get; set; }
        double Longitude { get; set; }
        int SectionId { get; set; }
        int LaneId { get; set; }
        string CwName { get; set; }
        bool IsCwTrack { get; set; }
	}
}
