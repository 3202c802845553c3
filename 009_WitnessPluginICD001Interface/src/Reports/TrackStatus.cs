/*
 * Summarizes a track as XML attributes: its threat level, its broken rules joined by commas, its
 * classification name and its classification probability rounded to two decimals. The
 * parameterless constructor serves XmlSerializer, and the other one fills the attributes from a
 * track.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Plugin.ICD001Interface.Reports
{
    public class TrackStatus
    {
        public TrackStatus() { }

        public TrackStatus(ITrack track, List<IClassification> classificationNames)
        {
            // A track without a threat gets the Unknown level, and BrokenRules stays null.
            if (track.Threat != null)
            {
                ThreatLevel = MapThreatLevel(track.Threat.ThreatType);
                BrokenRules = GetBrokenRules(track.Threat);
            }
            else
            {
                ThreatLevel = MapThreatLevel(ThreatTypes.Unknown);
            }
            Classification = track.ClassificationType.GetClassificationName(classificationNames);
            // Math.Round rounds midpoints to even by default, so 0.8765 becomes 0.88 and 0.125
            // becomes 0.12.
            ClassificationProbability = Math.Round(track.ClassificationProbability,2);
        }

        [XmlAttribute]
        public ThreatLevel ThreatLevel { get; set; }

        [XmlAttribute]
        public string BrokenRules { get; set; }

        [XmlAttribute]
        public string Classification { get; set; }

        [XmlAttribute]
        public double ClassificationProbability { get; set; }
        
        /// <summary>
        /// Threat types not listed below map to Unknown.
        /// </summary>
        private static ThreatLevel MapThreatLevel(ThreatTypes threatTypes)
        {
            switch (threatTypes)
            {
                case ThreatTypes.Friend:
                    return ThreatLevel.Friend;
                case ThreatTypes.Warning:
                    return ThreatLevel.Warning;
                case ThreatTypes.Unknown:
                    return ThreatLevel.Unknown;
                case ThreatTypes.Threat:
                    return ThreatLevel.Threat;
                default:
                    return ThreatLevel.Unknown;
            }
        }
        private static string GetBrokenRules(ITrackThreat threat)
        {
            if (threat.RulesBroken == null || threat.RulesBroken.Length == 0) return "";
            
            // Only the first rule is formatted with the invariant culture. For rules 3, 7 and 12
            // the loop builds "3,7,12".
            var result = threat.RulesBroken[0].ToString(System.Globalization.CultureInfo.InvariantCulture);
            for (var i = 1; i < threat.RulesBroken.Length; i++)
            {
                result = result + "," + threat.RulesBroken[i];
            }
            return result;
        }
    }
}
