/*
 * Carries the name of the channel that a fault event concerns.
 */
namespace Witness.Framework.WCF.EventArgs
{
  using System;

  public class FaultEventArgs : EventArgs
  {
    public FaultEventArgs(string name)
    {
      this.ChannelName = name;
    }

    public string ChannelName { get; private set; }
  }
}
