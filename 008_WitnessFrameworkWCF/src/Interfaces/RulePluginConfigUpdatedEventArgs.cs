/*
 * Pairs a rule, given as a string, with the ServiceUpdateAction applied to it. The parameterless
 * constructor leaves Rule null and Action at its default value.
 */
namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces.Enums;

  [DataContract]
  public class RulePluginConfigUpdatedEventArgs : EventArgs
  {
    public RulePluginConfigUpdatedEventArgs()
    {
    }

    public RulePluginConfigUpdatedEventArgs(string rule, ServiceUpdateAction action)
      : this()
    {
      this.Rule = rule;
      this.Action = action;
    }

    [DataMember]
    public string Rule { get; set; }

    [DataMember]
    public ServiceUpdateAction Action { get; set; }
  }
}
