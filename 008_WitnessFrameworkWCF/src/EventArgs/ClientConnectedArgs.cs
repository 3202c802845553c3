/*
 * Carries the application type, name and callback object of a client that was added to or removed
 * from the registry.
 */
namespace Witness.Framework.WCF.EventArgs
{
  using System;

  using Witness.Framework.Interfaces.Enums;

  public class ClientConnectedArgs : EventArgs
  {
    public ClientConnectedArgs(ApplicationTypes type, string name, object callback)
    {
      this.AppType = type;
      this.AppName = name;
      this.Callback = callback;
    }

    public ApplicationTypes AppType { get; set; }

    public string AppName { get; private set; }

    public Object Callback { get; set; }
  }
}
