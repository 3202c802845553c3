/*
 * Event arguments carrying one ICanaryICDMessage, which is set at construction and read-only to
 * handlers.
 */
namespace Witness.Canary.Common.Events
{
    using System;

    using Witness.Canary.Common.Interfaces;

    public class CanaryICDMessageEventArgs : EventArgs
    {
        public CanaryICDMessageEventArgs(ICanaryICDMessage msg)
        {
            this.Message = msg;
        }

        public ICanaryICDMessage Message { get; private set; }
    }
}
