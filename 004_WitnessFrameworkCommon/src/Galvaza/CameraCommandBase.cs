/*
 * Holds the members that every data-contract camera command shares: zoom factor, move source, raw
 * bytes, a convert flag and a priority.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract()]
    public abstract class CameraCommandBase : ICameraCommand
    {
        [DataMember]
        public double ZoomFactor{ get; set; }

        [DataMember]
        public CameraMoveSourceType MoveSource { get; set; }

        [DataMember]
        public byte[] Data { get; set; }

        [DataMember]
        public bool Convert { get; set; }

        [DataMember]
        public int Priority { get; set; }

        protected CameraCommandBase()
        {
            // ZoomFactor starts at 1 rather than 0; every other member keeps its type default
            // until a subclass sets it.
            ZoomFactor = 1;
        }
    }
}
