/*
 * Named camera group with an id and optional behaviour settings, written with id and name as XML
 * attributes.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Core.Common;
using System.Xml.Serialization;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    [XmlInclude(typeof (CameraBase))]
    public class CameraGroup : AuditableObject, ICameraGroup
    {

        [XmlAttribute]
        [YAXAttributeForClass]
        public int Id { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public string Name { get; set; }

        [XmlElement]
        public IBehaviourSettings Behaviour { get; set; }
   
        #region Clone Interface
        public new object Clone()
        {
            var itemCopy = (CameraGroup)MemberwiseClone();
            // Only Behaviour is cloned in depth; a null behaviour stays null, and the cast
            // requires Behaviour.Clone to return a BehaviourSettings.
            itemCopy.Behaviour = Behaviour == null ? null : (BehaviourSettings) Behaviour.Clone();
            
            return itemCopy;          
        }
        #endregion
    }
}
