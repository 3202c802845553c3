/*
 * Camera command carrying an object to follow and whether it is followed, tagged as an automatic
 * move.
 */
using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract()]
    public class AutoCameraCommand : CameraCommandBase, IAutoCameraCommand
    {
        #region Properties

        [DataMember]
        public IFollowObject FollowObject { get; set; }

        [DataMember]
        public Boolean Follow { get; set; }

        #endregion

        #region Constructors

        public AutoCameraCommand(IFollowObject followObject)
        {
            // A null followObject leaves every member at its default: no follow object, Follow
            // false, and MoveSource not set to Auto.
            if (followObject == null)
            {
                return;
            }

            FollowObject = followObject;
            MoveSource = CameraMoveSourceType.Auto;
            Follow = followObject.IsFollowing;
        }

        #endregion
    }
}
