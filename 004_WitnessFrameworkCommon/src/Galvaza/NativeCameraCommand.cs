/*
 * Camera command that puts raw bytes, a convert flag and a caller-chosen move source straight into
 * the base members, adding none of its own.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract()]
    public class NativeCameraCommand : CameraCommandBase
    {
        public NativeCameraCommand(byte[] data, bool convert, CameraMoveSourceType sourceType)
        {
            Data = data;
            Convert = convert;
            MoveSource = sourceType;
        }
    }
}
