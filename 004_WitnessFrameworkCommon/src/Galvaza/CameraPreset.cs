using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;
using System.Xml.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Position and ZoomOffset are written as attributes of the preset element.
    /// </summary>
    public class CameraPreset : AuditableObject, ICameraPreset
    {
        #region ICameraPreset Members

        [XmlAttribute]
        [YAXAttributeForClass]
        public int Id { get; set; }

        /// <summary>
        /// Gets (or sets) the position of the camera.
        /// </summary>
        /// <value>The camera's position.</value>
        [YAXAttributeForClass]
        [XmlAttribute]
        public Vector3 Position { get; set; }

        /// <summary>
        /// Gets (or sets) the camera's zoom offset.
        /// </summary>
        /// <value>The camera's zoom offset.</value>
        [YAXAttributeForClass]
        [XmlAttribute]
        public double ZoomOffset { get; set; }

        #endregion

        #region IProtocolConvertable Members

        /// <summary>
        /// Shallow copy; Position is shared if Vector3 is a reference type.
        /// </summary>
        public object Clone()
        {
            var preset = (CameraPreset)base.MemberwiseClone();
            return preset;
        }
        #endregion
    }
}
