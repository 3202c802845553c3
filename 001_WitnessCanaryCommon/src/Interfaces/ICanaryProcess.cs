namespace Witness.Canary.Common.Interfaces
{
    using System;

    using Witness.Framework.Interfaces;
    using Witness.Framework.Interfaces.EventArgs;

    /// <summary>
    /// A process that can be started and stopped and reports its log messages.
    /// </summary>
    public interface ICanaryProcess : IProcess
    {
        /// <summary>
        /// Occurs when the process has a message to log.
        /// </summary>
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;
    }
}
