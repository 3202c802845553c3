/*
 * Pairs a breach polyline with the ServiceUpdateAction applied to it, as a data contract whose two
 * members, Polyline and Action, are serialised when sent over WCF.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces;
  using Witness.Framework.Interfaces.Enums;

  [DataContract]
  public class BreachLineUpdatedEventArgs : EventArgs
  {
    public BreachLineUpdatedEventArgs(IBreachPolyLine polyline, ServiceUpdateAction action)
    {
      this.Polyline = polyline;
      this.Action = action;
    }

    [DataMember]
    public IBreachPolyLine Polyline { get; set; }

    [DataMember]
    public ServiceUpdateAction Action { get; set; }
  }
}
