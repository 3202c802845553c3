/*
 * Disposable provider named by ProviderName and configured from a whole ICyclopsModule in Setup;
 * it reports text messages by event.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    public interface IIOProvider : IDisposable
    {
        event EventHandler<EventArgs.OnTextMessageEventArgs> OnReportMessage;

        string ProviderName { get; set; }

        void Setup(ICyclopsModule cyclopsModule);
    }
}
