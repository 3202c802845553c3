/*
 * Defines the settings every tracker shares: id, start mode, tracker type, connection provider and
 * type, radar, and display options. XmlSerializer and YAXLib persist these under the element name
 * Tracker. A new tracker gets a client connection provider and a default radar, and the copy
 * constructor takes over another tracker's core settings. Clone duplicates the tracker with its
 * own radar, and subclasses may override RadarOffset.
 */
using System;
using System.Xml.Serialization;
using Witness.Framework.Common.Models;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.ConnectionProviders;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Multi-purpose Tracker class
    /// </summary>
    [Serializable]
    [YAXSerializeAs("Tracker")]
    [XmlRoot("Tracker")]
    public class TrackerBase : AuditableObject,
        ITracker
    {
        #region Constructors

        /// <summary>
        /// Constructs an default instance
        /// </summary>
        public TrackerBase()
        {
            // Defaults are to start automatically, show tracks, and report
            // TrackerTypes.TrackerBase. Subclasses that run this constructor overwrite TrackType
            // afterwards.
            AutoStart = true;
            TrackType = TrackerTypes.TrackerBase;
            ShowTracks = true;

            // Both properties are still null on a fresh instance, so every new tracker gets a
            // WitnessConnectionProvider in Client mode and a new RadarBase.
            if (ConnectionProvider == null)
            {
                ConnectionProvider = new WitnessConnectionProvider();
                TrackerConnectionType = TrackerConnectionTypes.Client;
            }

            if (Radar == null)
            {
                Radar = new RadarBase();
            }
        }

        /// <summary>
        /// Constructs an instance copied from an existing tracker
        /// </summary>
        /// <param name="tracker">Source tracker</param>
        public TrackerBase(ITracker tracker)
            : this()
        {
            // this() runs first, so the defaults it created are replaced here. The source's Radar
            // and ConnectionProvider are taken by reference, not cloned. ShowTracks, Color,
            // LabelPosition and IsHidden are not copied and keep the new tracker's defaults, for
            // example ShowTracks true.
            Id = tracker.Id;
            Radar = tracker.Radar;
            ConnectionProvider = tracker.ConnectionProvider;
            TrackerConnectionType = tracker.TrackerConnectionType;
            TrackType = tracker.TrackType;
            AutoStart = tracker.AutoStart;
        }

        #endregion
        #region ITracker Members

        /// <summary>
        /// Get or set the identifier of the tracker
        /// </summary>
        [XmlAttribute]
        [YAXAttributeForClass]
        public int Id { get; set; }

        [XmlElement]
        public bool AutoStart { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public TrackerTypes TrackType { get; set; }

        [XmlElement]
        public IConnectionProvider ConnectionProvider { get; set; }

        [XmlElement]
        public TrackerConnectionTypes TrackerConnectionType { get; set; }

        [XmlElement]
        public IRadar Radar { get; set; } 

        //UI Properties

        [YAXAttributeForClass]
        [YAXErrorIfMissedAttribute(YAXExceptionTypes.Ignore, DefaultValue = true)]
        public bool ShowTracks { get; set; }

        /// <summary>
        /// Like ShowTracks, which falls back to true, a missing Color, LabelPosition or IsHidden
        /// does not make YAX fail; they fall back to 0, null and false.
        /// </summary>
        [YAXErrorIfMissedAttribute(YAXExceptionTypes.Ignore, DefaultValue = 0)]
        public int Color { get; set; }

        [YAXErrorIfMissedAttribute(YAXExceptionTypes.Ignore, DefaultValue = null)]
        public Vector3 LabelPosition { get; set; }

        [YAXErrorIfMissedAttribute(YAXExceptionTypes.Ignore, DefaultValue = false)]
        public bool IsHidden { get; set; }

        //internal

        [YAXDontSerialize]
        public virtual double RadarOffset
        {
            // Only YAX skips this value. It has no XmlIgnore, so XmlSerializer still treats it as
            // a public read/write property.
            get; set;
        }

        #endregion
        #region ICloneable Members

        /// <summary>
        /// The clone has its own copy of the radar; the connection provider stays shared.
        /// </summary>
        public object Clone()
        {
            var tracker = (TrackerBase)MemberwiseClone();
            if (Radar != null)
            {
                // Radar.Clone returns object, hence the cast; a null Radar leaves the clone's
                // Radar null too.
                tracker.Radar = (IRadar)Radar.Clone();
            }
            return tracker;
        }

        #endregion
    }
}
