/*
 * Describes a positioned, auditable polyline of named vertices, each with its own
 * CrossingDirection, plus line thickness, activity and direction settings. Members are marked for
 * both XmlSerializer and YAXLib, so the two serialized forms match: the flags, thickness and name
 * become attributes, and the points become Vertex elements.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces;
using System.Xml.Serialization;
using YAXLib;

namespace Witness.Framework.Interfaces
{
    public interface IBreachPolyLine : IAuditable, IObjectBase, IPositioned, ICenterPosition, IUIProperties, ICloneable
    {
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "Vertex")]
        [XmlElement("Vertex")]
        List<IBreachPolyLinePoint> Points { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        bool ReverseAllSegments { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        bool Active { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        double LineThickness { get; set; }

        /// <summary>
        /// Run-time only: excluded from both serializers, so its value is not restored on load.
        /// </summary>
        [XmlIgnore]
        [YAXDontSerialize]
        int ActiveCountDown { get; set; }

        [XmlIgnore]
        [YAXDontSerialize]
        DateTime StatusLastSet { get; set; }

        /// <summary>
        /// Redeclared with new so that this Name, with its attribute markings, is the one bound
        /// when called through IBreachPolyLine.
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        new string Name { get; set; }

        Vector3 PresetPosition { get; set; }
    }

    public interface IBreachPolyLinePoint : ICloneable
    {
        double X { get; set; }

        double Y { get; set; }

        CrossingDirection CrossingDirection { get; set; }

        string Name { get; set; }
    }
}
