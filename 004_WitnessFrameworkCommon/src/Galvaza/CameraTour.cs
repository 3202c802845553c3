using System;
using System.Collections.Generic;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using YAXLib;
using System.Xml.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// A tour is a named list of presets that can be switched on or off.
    /// </summary>
    public class CameraTour : AuditableObject, ICameraTour
    {
        #region ICameraTour Members

        [YAXAttributeForClass]
        [XmlAttribute]
        public String Name { get; set; }

        /// <summary>
        /// Gets (or sets) whether or not the tour is enabled.
        /// </summary>
        /// <value>Whether or not the tour is enabled.</value>
        [YAXAttributeForClass]
        [XmlAttribute]
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a list of all the tours presets.
        /// </summary>
        /// <value>The list of ICameraTourPreset.</value>
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "TourPreset")]
        [YAXErrorIfMissed(YAXExceptionTypes.Error, DefaultValue = null)]
        [XmlElement("TourPreset")]
        public List<ICameraTourPreset> TourPresets { get; set; }
        #endregion

        #region IProtocolConvertable Members

        /// <summary>
        /// Shallow copy: the clone shares the same TourPresets list, so adding or removing a preset
        /// affects both.
        /// </summary>
        public object Clone()
        {
            var tour = (CameraTour)base.MemberwiseClone();
            return tour;
        }
        #endregion
    }
}
