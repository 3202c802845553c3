/*
 * Specialises the tracker for panels: it adds panel parameters and an array of area ids, and marks
 * the type as PanelTracker. TrackerParams is also defined here, a minimal parameter object holding
 * an id, with a shallow Clone.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.ConnectionProviders;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Models
{
    [DataContract]
    public class PanelTracker : TrackerBase, IPanelTracker
    {
        #region Construction
        /// <summary>
        /// TrackType is set after the base constructor, replacing its TrackerBase default; Params
        /// and Areas start null.
        /// </summary>
        public PanelTracker()
            : base()
        {
            TrackType = TrackerTypes.PanelTracker;
        }

        public PanelTracker(ITracker tracker)
            : base(tracker)
        {
            TrackType = TrackerTypes.PanelTracker;
            // Params is reused by reference only when the source's exact runtime type is
            // PanelTracker. A subclass of PanelTracker, or any other tracker, gets fresh
            // PanelTrackerParams. Areas is not copied and stays null.
            Params = (tracker.GetType() == typeof(PanelTracker)) ? ((PanelTracker)tracker).Params : new PanelTrackerParams();
        }
        #endregion
        #region Public Methods

        #endregion
        #region Private Methods
        #endregion
        #region Events
        #endregion
        #region Event Handlers
        #endregion
        #region Properties
        #region IPanelTracker Members

        /// <summary>
        /// TrackerBase.Clone is inherited, so a cloned panel tracker shares this Params object and
        /// the Areas array with the original.
        /// </summary>
        [DataMember]
        public PanelTrackerParams Params { get; set; }

        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Area")]
        [DataMember]
        public int[] Areas { get; set; }

        /// <summary>
        /// Carries YAXDontSerialize on the override as well, so YAX also skips RadarOffset for
        /// panel trackers.
        /// </summary>
        [YAXDontSerialize]
        public override double RadarOffset { get; set; }

        #endregion
        #endregion
    }
    public class TrackerParams : AuditableObject, ITrackerParams
    {
        #region Construction
        public TrackerParams()
            : base()
        {
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// Shallow copy through MemberwiseClone; Id is written as an XML attribute by both
        /// serializers.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
        #region Private Methods
        #endregion
        #region Events
        #endregion
        #region Event Handlers
        #endregion
        #region Properties
        [XmlAttribute]
        [YAXAttributeForClass]
        public int Id { get; set; }
        #endregion
    }
}
