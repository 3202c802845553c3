/*
 * Gives derived classes a RaiseMessage helper that sends a text message and its log level to
 * OnReportMessage subscribers, if any exist.
 */
using System;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common
{
    public class ReportMessage : IReportMessage
    {

        #region IReportReporting Members
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;
        #endregion

        protected void RaiseMessage(string msg, LogLevel level = LogLevel.Info)
        {
            if (OnReportMessage != null)
                OnReportMessage(this, new OnTextMessageEventArgs(msg, level));
        }
    }
}
