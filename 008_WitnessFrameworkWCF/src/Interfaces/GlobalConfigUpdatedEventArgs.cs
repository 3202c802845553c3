/*
 * Wraps a global configuration object in a data contract, serialising its single member for
 * notifications that the configuration has changed.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces;

  [DataContract]
  public class GlobalConfigUpdatedEventArgs : EventArgs
  {
    public GlobalConfigUpdatedEventArgs(IPiccadillyGlobalConfig piccadillyGlobalConfig)
    {
      this.PiccadillyGlobalConfig = piccadillyGlobalConfig;
    }

    [DataMember]
    public IPiccadillyGlobalConfig PiccadillyGlobalConfig { get; set; }
  }
}
