/*
 * Puts one connection per service channel behind a single object that connects, disconnects and
 * reports the combined state. Each channel property is an IBaseConnection typed to its contract.
 * OnConnectionStateChange signals changes to the overall state.
 */
using System;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.WCF.Interfaces
{
	public interface IClientConnectionManager
    {
		event EventHandler<OnTextMessageEventArgs> OnReportMessage;

		IBaseConnection<ITrackerChannel> TrackerChannel { get; }

		IBaseConnection<IAreaChannel> AreaChannel { get; }

        IBaseConnection<IConfigChannel> ConfigChannel { get; }

        IBaseConnection<ICameraChannel> CameraChannel { get; }

		IBaseConnection<IRulePluginConfigChannel> RulePluginConfigChannel { get; }

        IBaseConnection<ILoggingChannel> LoggingChannel { get; }

		bool IsConnected { get; }

		bool IsFaulted { get; }

        bool IsConnecting { get; }

        bool IsReady { get; }

        bool CanConnect { get; }

        event EventHandler<ConnectionEventArgs> OnConnectionStateChange;

        void Connect();
        void Disconnect();
        /// <summary>
        /// Dispose is declared as a plain member rather than through IDisposable, so a using
        /// statement cannot take this interface type directly.
        /// </summary>
        void Dispose();
    }
}
