using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using ILane = Witness.Framework.Interfaces.ILaneSection;

namespace Witness.Framework.Common.Galvaza
{
	/// <summary>
	/// Highways alarm source is the reading of the Highways ARGUS speed and tail gating rules as presented by Galvazas servers via the CasparNWSRadarBackground.dll(Radar.DLL)
	/// </summary>
	public class HighwaysAlarmSource : AlarmSource, IHighwaysAlarmSource
    {
		/// <summary>
		/// Range of radar reading in meters
		/// </summary>
		public double Range { get; set; }

	    /// <summary>
	    /// Id of the carriageway where this reading was taken
	    /// </summary>
	    public int CarriagewayId { get; set; }

	    /// <summary>
	    /// Id of the lane where the radar reading was taken
	    /// </summary>
		public int LaneId { get; set; }


		/// <summary>
		/// Observed speed of radar reading in meters per second
		/// </summary>
		public double SpeedMps { get; set; }

		/// <summary>
		/// Distance between the passed vehicle and the following vehicle any one the same lane
		/// </summary>
		public double TailGateDistance { get; set; }

		/// <summary>
		/// Id of the section/area where this reading is taken
		/// </summary>
		public int SectionId { get; set; }

		/// <summary>
		/// The carriageway given by the Radar device.
		/// </summary>
		public int ReportedCarriagewayId { get; set; }

		/// <summary>
		/// The section Id given by the Radar device.
		/// </summary>
		public int ReportedSectionId { get; set; }

		/// <summary>
		/// The lane id given by the Radar device.
		/// </summary>
		public int ReportedLaneId { get; set; }

		/// <summary>
		/// Origin distance of the sensor
		/// </summary>
		public int OriginDistance { get; set; }

		/// <summary>
		/// The name of the carriageway
		/// </summary>
		public string CarriagewayName { get; set; }

		/// <summary>
		/// Gets the desription of the alarm source given a general description
		/// </summary>
		/// <param name="description"></param>
		/// <returns></returns>
		public override string GetAlarmDescription(string description, IPiccadillyModule config)
		{
			// A null description yields "N/A" rather than throwing; an empty description passes
			// through and comes back empty.
			if (description == null)
				return "N/A";

			// Area stays null when there is no config or no lane blocks, so {AREA} is then
			// replaced by an empty string.
			ILane area = null;
		    var classifications = new List<IClassification>();
		    if (config != null)
		    {
		        // Without config the classification list stays empty, and the classification name
		        // is looked up against that empty list.
		        classifications = config.GlobalConfig.ClassificationModels;

		        if (config.LaneBlocks != null)
		        {
                    var carriageway = config.LaneBlocks.SelectMany(l => l.CarriageWays).FirstOrDefault(c => c.Id == CarriagewayId);

		            // Sections are searched across every lane block and carriageway, and the first
		            // one whose Id matches SectionId wins, so duplicate section ids resolve to the
		            // earliest.
		            area = config.LaneBlocks.SelectMany(l => l.CarriageWays.SelectMany(c => c.Sections))
		                                    .FirstOrDefault(s => s.Id == SectionId);
		        }

		    }

		    // {AREAID} uses the section id reported by the radar, while {AREA} uses the name
		    // looked up by SectionId; the two can differ.
		    var description2 = description.Replace("{AREAID}", ReportedSectionId.ToString("D"));
			description2 = description2.Replace("{AREA}", area != null ? area.Name ?? "" : "");
		    description2 = description2.Replace("{CLASSIFICATION}", ClassificationType.GetClassificationName(classifications));
			description2 = description2.Replace("{CARRIAGEWAY}", CarriagewayName ?? "" );
            // Invariant culture keeps the decimal point fixed whatever the server locale, e.g.
            // 12.5 becomes "12.500" and 1234.5 becomes "1,234.500".
            description2 = description2.Replace("{TAILGATEDISTANCE}", TailGateDistance.ToString("N3", CultureInfo.InvariantCulture));
			description2 = description2.Replace("{SENSORID}", SensorId.ToString("D"));
			
            return description2.Replace("{RULEID}", Id.ToString("D"));
		}
	}
}
