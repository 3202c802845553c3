/*
 * Names a group of cameras with an int Id and attaches an IBehaviourSettings to it.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Interfaces
{
    public interface ICameraGroup : System.ICloneable, IAuditable, IObjectBase
    {
        int Id { get; set; }

        string Name { get; set; }
        IBehaviourSettings Behaviour { get; set; }
    }
}
