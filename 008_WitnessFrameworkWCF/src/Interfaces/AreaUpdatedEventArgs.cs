/*
 * Pairs an area with the ServiceUpdateAction applied to it, as a data contract whose two members
 * are serialised when sent over WCF.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces;
  using Witness.Framework.Interfaces.Enums;

  [DataContract]
  public class AreaUpdatedEventArgs : EventArgs
  {
    public AreaUpdatedEventArgs(IArea area, ServiceUpdateAction action)
    {
      this.Area = area;
      this.Action = action;
    }

    [DataMember]
    public IArea Area { get; set; }

    [DataMember]
    public ServiceUpdateAction Action { get; set; }
  }
}
