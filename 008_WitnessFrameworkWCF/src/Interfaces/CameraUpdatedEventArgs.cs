/*
 * Pairs a camera with the ServiceUpdateAction applied to it, as a data contract whose two members,
 * Camera and Action, are serialised when sent over WCF.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces;
  using Witness.Framework.Interfaces.Enums;

  [DataContract]
  public class CameraUpdatedEventArgs : EventArgs
  {
    public CameraUpdatedEventArgs(ICamera camera, ServiceUpdateAction action)
    {
      this.Camera = camera;
      this.Action = action;
    }

    [DataMember]
    public ICamera Camera { get; set; }

    [DataMember]
    public ServiceUpdateAction Action { get; set; }
  }
}
