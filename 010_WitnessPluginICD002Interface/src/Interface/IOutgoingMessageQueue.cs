/*
 * Contract for queuing outgoing XML documents by Guid and reacting to alarm-accepted and cleared
 * reports.
 */
using System;
using System.Xml.Linq;
using Witness.Framework.Interfaces;

namespace Witness.Plugin.ICD002Interface.Interface
{
    interface IOutgoingMessageQueue : IModuleBase, IProcess
    {
        /// <summary>
        /// waitForResponse defaults to false when callers omit it.
        /// </summary>
        void QueueMessage(Guid id, XDocument data, bool waitForResponse = false);
        event EventHandler<MessageReadyEventArgs> OnMessageReady;
        void CheckResponse(ICD002.AlarmAcceptedReport response);
        bool ClearAlarm(ICD002.ClearedReport report);

    }
}
