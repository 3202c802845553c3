/*
 * Gives each derived object a new Guid when it is constructed. If UniqueId is missing from YAX
 * input, only a warning is raised.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using YAXLib;

namespace Witness.Framework.Core.Common
{
    [DataContract]
    public class ObjectBase : IObjectBase
    {
        [YAXErrorIfMissed(YAXExceptionTypes.Warning)]
        [DataMember]
        public Guid UniqueId { get; set; }

        protected ObjectBase()
        {
            UniqueId = Guid.NewGuid();
        }
    }
}
