/*
 * Pairs a camera group with the ServiceUpdateAction applied to it, as a data contract whose two
 * members, CameraGroup and Action, are serialised when sent.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces;
  using Witness.Framework.Interfaces.Enums;

  [DataContract]
  public class CameraGroupUpdatedEventArgs : EventArgs
  {
    public CameraGroupUpdatedEventArgs(ICameraGroup group, ServiceUpdateAction action)
    {
      this.CameraGroup = group;
      this.Action = action;
    }

    [DataMember]
    public ICameraGroup CameraGroup { get; set; }

    [DataMember]
    public ServiceUpdateAction Action { get; set; }
  }
}
