/*
 * Pairs a radar with the ServiceUpdateAction applied to it, as a data contract whose two members,
 * Radar and Action, are serialised when sent over WCF.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces;
  using Witness.Framework.Interfaces.Enums;

  [DataContract]
  public class RadarUpdatedEventArgs : EventArgs
  {
    public RadarUpdatedEventArgs(IRadar radar, ServiceUpdateAction action)
    {
      this.Radar = radar;
      this.Action = action;
    }

    [DataMember]
    public IRadar Radar { get; set; }

    [DataMember]
    public ServiceUpdateAction Action { get; set; }
  }
}
