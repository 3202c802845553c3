/*
 * Holds the originator, message and stack trace of a service error.
 */
namespace Witness.Framework.WCF.EventArgs
{
  using System;

  public class WitnessErrorEventArgs : EventArgs
  {
    public string Originator { get; set; }

    public string Message { get; set; }

    public string StackTrace { get; set; }
  }
}
