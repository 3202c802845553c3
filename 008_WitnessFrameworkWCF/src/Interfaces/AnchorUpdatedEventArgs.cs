/*
 * Pairs an anchor node with the ServiceUpdateAction applied to it, as a data contract whose two
 * members are serialised. The constructor's parameter named area sets AnchorNode.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces;
  using Witness.Framework.Interfaces.Enums;

  [DataContract]
  public class AnchorUpdatedEventArgs : EventArgs
  {
    public AnchorUpdatedEventArgs(IAnchorNode area, ServiceUpdateAction action)
    {
      this.AnchorNode = area;
      this.Action = action;
    }

    [DataMember]
    public IAnchorNode AnchorNode { get; set; }

    [DataMember]
    public ServiceUpdateAction Action { get; set; }
  }
}
