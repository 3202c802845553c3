/*
 * Pairs a connection provider with the ServiceUpdateAction applied to it, as a data contract whose
 * two members, Provider and Action, are serialised when sent.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces;
  using Witness.Framework.Interfaces.Enums;

  [DataContract]
  public class ProviderUpdatedEventArgs : EventArgs
  {
    public ProviderUpdatedEventArgs(IConnectionProvider provider, ServiceUpdateAction action)
    {
      this.Provider = provider;
      this.Action = action;
    }

    [DataMember]
    public IConnectionProvider Provider { get; set; }

    [DataMember]
    public ServiceUpdateAction Action { get; set; }
  }
}
