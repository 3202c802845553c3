/*
 * Exposes one event that carries text messages to listeners.
 */
using System;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Interfaces
{
    public interface IReportMessage
    {
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;
    }
}
