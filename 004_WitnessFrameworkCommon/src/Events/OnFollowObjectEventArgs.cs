/*
 * Hands one IFollowObject to event handlers; the constructor stores it and the property stays
 * publicly settable afterwards.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Events
{
    public class OnFollowObjectEventArgs : EventArgs
    {
        public OnFollowObjectEventArgs(IFollowObject followObject)
        {
            FollowObject = followObject;
        }
        public IFollowObject FollowObject { get; set; }
    }
}
