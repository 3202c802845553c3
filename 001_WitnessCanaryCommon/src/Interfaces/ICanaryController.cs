/*
 * Controller process that, beyond IProcess, raises only text log messages and connection state
 * changes.
 */
namespace Witness.Canary.Common.Interfaces
{
    using System;
    using Witness.Framework.Interfaces;
    using Witness.Framework.Interfaces.EventArgs;

    public interface ICanaryController : IProcess
    {
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        event EventHandler<ConnectionEventArgs> OnConnectionStateChange;
    }
}
