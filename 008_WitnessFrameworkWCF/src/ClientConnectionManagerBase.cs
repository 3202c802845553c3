/*
 * Keeps a set of WCF client connections alive by driving a state machine from a one-shot timer.
 * Connect sets Connected as the required state and schedules the watchdog. Each tick either calls
 * TryConnect, which optionally discovers the server, closes and reopens the channels through the
 * subclass's OpenChannels, or promotes or reports state, and then re-arms the timer with a delay
 * chosen by the outcome. Channel faults only flag Faulting, and the watchdog reports and recovers.
 * Disconnect and Dispose set the required state to Disconnected, after which ticks do nothing.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.WCF.Interfaces;
using Witness.Framework.WCF.Enums;
using Witness.Framework.WCF.EventArgs;
using static Witness.Framework.WCF.Utility.AppUtils;

namespace Witness.Framework.WCF
{
    using System.Threading;

    /// <summary>
    /// Subclasses create the six connection properties and open them in OpenChannels; this base
    /// closes and re-addresses whichever are non-null.
    /// </summary>
    public abstract class ClientConnectionManagerBase : IDisposable, IClientConnectionManager
    {
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        /// <summary>
        /// Called under the watchdog lock after connected channels are closed; returning false
        /// schedules another attempt in five seconds.
        /// </summary>
        protected abstract bool OpenChannels();

        public IBaseConnection<ITrackerChannel> TrackerChannel { get; protected set; }
        public IBaseConnection<IAreaChannel> AreaChannel { get; protected set; }
        public IBaseConnection<IConfigChannel> ConfigChannel { get; protected set; }
        public IBaseConnection<ICameraChannel> CameraChannel { get; protected set; }
        public IBaseConnection<IRulePluginConfigChannel> RulePluginConfigChannel { get; protected set; }
        public IBaseConnection<ILoggingChannel> LoggingChannel { get; protected set; }

        protected ChannelEndpoints EndpointUrls;
        protected readonly ApplicationTypes ModuleType;
        private readonly object _watchdogLock = new object();

        protected BaseSettings ModuleSettings;

        /// <summary>
        /// Target state set by Connect, Disconnect and Dispose; the watchdog acts only while it is
        /// Connected.
        /// </summary>
        private WCFConnectionState _requiredState;
        /// <summary>
        /// Trying or Pending while opening, Connected, Faulting or Faulted after a channel fault,
        /// Recovering after a failed open, Disconnected otherwise.
        /// </summary>
        private WCFConnectionState _currentState;
        private readonly Timer _watchdogTimer;
        /// <summary>
        /// Set to Continuous in the constructor; any other value makes a failed or faulted state
        /// end in Disconnect instead of a retry.
        /// </summary>
        private WCFRetryMode RetryMode { get; set; }
        private string _channelName;

        protected readonly IWitnessCallbackHandler Context;
        private string _piccadillyAddress = string.Empty;

        protected ClientConnectionManagerBase(BaseSettings moduleSettings, ApplicationTypes moduleType
            , IWitnessCallbackHandler callback)
        {
            ModuleSettings = moduleSettings;
            ModuleType = moduleType;
            Context = callback;
            // Falls back to localhost when no address is configured; with auto discovery on,
            // TryConnect replaces these URLs.
            EndpointUrls = !string.IsNullOrEmpty(ModuleSettings.PiccadillyAddress) 
                                    ? new ChannelEndpoints(ModuleSettings.PiccadillyAddress) 
                                    : new ChannelEndpoints("localhost");
            // The single-argument Timer starts disabled. Every Change below uses period 0, so each
            // tick fires once and must re-arm the timer itself.
            _watchdogTimer = new Timer(OnWatchDogTimer);
            RetryMode = WCFRetryMode.Continuous;
        }

        public bool IsConnected
        {
            get
            {
                return _currentState == WCFConnectionState.Connected;
            }
        }
        
        public bool IsFaulted
        {
            get
            {
                return _currentState == WCFConnectionState.Faulted || _currentState == WCFConnectionState.Faulting;
            }
        }

        public bool IsConnecting
        {
            get { return _currentState == WCFConnectionState.Trying || _currentState == WCFConnectionState.Pending; }
        }

        /// <summary>
        /// The states are exclusive, so this is true exactly when the state is Connected.
        /// </summary>
        public bool IsReady
        {
            get { return IsConnected && !IsFaulted && !IsConnecting; }
        }

        public bool CanConnect
        {
            get
            {
                return !IsConnected && !IsConnecting;
            }
        }

        #region IWitnessServiceManager Members

        public event EventHandler<ConnectionEventArgs> OnConnectionStateChange;
        
        /// <summary>
        /// Ignored while an attempt is under way. From any other state, including Connected, it
        /// resets to Disconnected so the tick 100 ms later runs a full TryConnect that closes and
        /// reopens every channel.
        /// </summary>
        public void Connect()
        {
            if (IsConnecting)
            {
                return;
            }

            lock (_watchdogLock)
            {
                _requiredState = WCFConnectionState.Connected;

                _currentState = WCFConnectionState.Disconnected;

                _watchdogTimer.Change(100, 0);
            }
        }

        /// <summary>
        /// TryConnect holds the lock for its whole run, discovery included, so this waits for it
        /// before closing channels and raising the Disconnected change.
        /// </summary>
        public void Disconnect()
        {
            // set before taking the lock so a running discovery loop can stop
            _requiredState = WCFConnectionState.Disconnected;

            lock (_watchdogLock)
            {
                _watchdogTimer.Change(Timeout.Infinite, Timeout.Infinite);

                _discovered = false; // reset so we always rediscover next time
                _requiredState = WCFConnectionState.Disconnected;

                CloseChannels();

                _currentState = WCFConnectionState.Disconnected;

                SendConnectionStateChange(_currentState);
            }
        }

        /// <summary>
        /// Stops the timer before locking so it does not fire again mid-attempt. On success the
        /// state becomes Pending and the watchdog returns in 500 ms to promote it. On failure it
        /// becomes Recovering, listeners are told, and the next attempt comes after 5 seconds.
        /// </summary>
        private void TryConnect()
        {
            _watchdogTimer.Change(Timeout.Infinite, Timeout.Infinite);

            lock(_watchdogLock)
            {
                _currentState = WCFConnectionState.Trying;

                ReportMessage("Attempting to open channels ...");

                if (ModuleSettings.UseAutoDiscovery)
                {
                    // Blocks until a server is chosen or Disconnect is requested, then updates
                    // each connection's Address.
                    DiscoverPiccadillyAddress();
                }

                CloseChannels();


                if (OpenChannels())
                {
                    _currentState = WCFConnectionState.Pending;

                    ReportMessage("Open channels succeeded. Current state: " + _currentState);

                    _watchdogTimer.Change(500, 0);
                }
                else
                {
                    _currentState = WCFConnectionState.Recovering;

                    ReportMessage("Open channels failed - will try again in 5 seconds. Current state: " + _currentState);

                    SendConnectionStateChange(_currentState);

                    _watchdogTimer.Change(5000, 0);//5 secs
                }
            }
        }

        /// <summary>
        /// Returns at once unless Connect has asked for Connected, so ticks after Disconnect or
        /// Dispose do nothing.
        /// </summary>
        private void OnWatchDogTimer(object state)
        {
            var required = _requiredState;

            if (required != WCFConnectionState.Connected)
            {
                return;
            }

            switch (_currentState)
            {
                // Example: a failed open leaves Recovering. The tick 5 s later lands here and, in
                // Continuous mode, calls TryConnect again.
                case WCFConnectionState.Disconnected:
                case WCFConnectionState.Faulted:
                case WCFConnectionState.Recovering:
                    // if we are here in these states then the correct WCFRetryMode
                    // will apply
                    if (RetryMode == WCFRetryMode.Continuous)
                    {
                        ReportMessage(_currentState + " - will attempt to connect.");

                        TryConnect();
                    }
                    else
                    {
                        ReportMessage(_currentState + " - connection recovery is disabled so will force disconnect");

                        // treat as if we have done a call to Disconnect
                        Disconnect();
                    }
                    break;
                case WCFConnectionState.Faulting:
                    // A fault is reported one tick after it is flagged; 500 ms later the state is
                    // Faulted and the case above reconnects.
                    _currentState = WCFConnectionState.Faulted;

                    ReportMessage("Faulting - sending state change: " + _currentState);

                    SendConnectionStateChange(_currentState, _channelName);

                    _watchdogTimer.Change(500, 0);

                    break;
                case WCFConnectionState.Pending:

                    // setting to connected straight away here will cause the Client Application
                    // to call CheckEnvironment, which will reset the wd timer if not available,
                    // or set us to connected state straight away if it is (in which case this call
                    // back very quickly after setting us to pending).
                    _currentState = WCFConnectionState.Connected;

                    ReportMessage("Connection Pending - sending state change: " + _currentState);

                    SendConnectionStateChange(_currentState);
                    
                    _watchdogTimer.Change(3000, 0);
                    
                    break;
                // Connected and Trying just re-arm a 3-second check; a Faulting flag set meanwhile
                // is picked up at the next tick.
                default:
                    _watchdogTimer.Change(3000, 0);
                    break;
            }
        }

        /// <summary>
        /// Listeners get the channel name for fault reports and "All" for changes that affect every
        /// channel.
        /// </summary>
        private void SendConnectionStateChange(WCFConnectionState state, string name = null)
        {
            if (OnConnectionStateChange != null)
            {
                OnConnectionStateChange(this, new ConnectionEventArgs(state, name ?? "All"));
            }
        }

        #endregion
        
        /// <summary>
        /// Once set, later TryConnect calls skip the search and reuse the last found host; only
        /// Disconnect clears it.
        /// </summary>
        private bool _discovered;
        /// <summary>
        /// Repeats UDP discovery searches for the discovery service contract, sleeping one second
        /// after an empty round, until a server is chosen or a disconnect is requested. Any
        /// exception is logged at Error level and leaves the existing addresses in place.
        /// </summary>
        private void DiscoverPiccadillyAddress()
        {
            try
            {
                while (!_discovered)
                {
                    using (var d = new DiscoveryClient(new UdpDiscoveryEndpoint()))
                    {
                        ReportMessage("Attempting to discover Piccadilly");
                        var findCrit = new FindCriteria(typeof(IDiscoveryChannel))
                        {
                            Duration =
                                new TimeSpan(0, 0, 0, ModuleSettings.PiccadillySearchTimeout /*seconds*/)
                        };

                        var response = d.Find(findCrit);

                        // Lowest priority number wins. Example: active endpoints in this group
                        // answering with priorities 3, 1, 2 are taken, taken, then skipped,
                        // leaving the priority 1 host. An equal value replaces the earlier host.
                        var priority = Int32.MaxValue;

                        foreach (var endpoint in response.Endpoints)
                        {
                            // Each responder is contacted directly to fetch its group, priority
                            // and active flag; unreachable ones give null and are skipped.
                            var address = GetPiccadillyAddress(endpoint.Address);

                            if (address == null)
                            {
                                continue;
                            }

                            if ((address.GroupName != ModuleSettings.GroupName) || address.Priority > priority
                                || !address.Active)
                            {
                                continue;
                            }

                            _piccadillyAddress = endpoint.Address.Uri.Host;

                            priority = address.Priority;

                            ReportMessage("Piccadilly found at [" + _piccadillyAddress + "], Priority [" + priority + "]");

                            _discovered = true; // need this incase we are in the middle of a piccadilly upgrade
                                                //which will mean it is NOT the highest priority radar system!		                            
                        }
                    }

                    if (!_discovered)
                    {
                        Thread.Sleep(1000);
                    }

                    // Checked after every round so a Disconnect waiting on the watchdog lock can
                    // end the search.
                    if (_requiredState == WCFConnectionState.Disconnected)
                    {
                        break;
                    }
                }

                if (_requiredState == WCFConnectionState.Disconnected)
                {
                    return;
                }
                // When _discovered was already true the loop was skipped, and this rebuilds the
                // URLs for the same host.
                EndpointUrls = new ChannelEndpoints(_piccadillyAddress);

                // and update channels with new addresses
                if (TrackerChannel != null)
                {
                    TrackerChannel.Address = EndpointUrls.TrackerServiceUrl;
                }
                if (AreaChannel != null)
                {
                    AreaChannel.Address = EndpointUrls.AreaServiceUrl;
                }
                if (ConfigChannel != null)
                {
                    ConfigChannel.Address = EndpointUrls.ConfigServiceUrl;
                }
                if (CameraChannel != null)
                {
                    CameraChannel.Address = EndpointUrls.CameraServiceUrl;
                }
                if (RulePluginConfigChannel != null)
                {
                    RulePluginConfigChannel.Address = EndpointUrls.RulePluginConfigServiceUrl;
                }
                if(LoggingChannel != null)
                {
                    LoggingChannel.Address = EndpointUrls.LogServiceUrl;
                }
            }
            catch (Exception xcpt)
            {
                ReportMessage("Error discovering Piccadilly address: " + xcpt.Message + Environment.NewLine + xcpt.StackTrace, LogLevel.Error);
            }
        }

        /// <summary>
        /// Opens a temporary connection named DiscoveryService, using the client endpoint
        /// configuration of that name, to the responding host. It reads the server details, then
        /// unregisters and closes. Details are returned only when Connect reported success; errors
        /// are logged and give null.
        /// </summary>
        private IServerDetails GetPiccadillyAddress(EndpointAddress address)
        {
            bool connected = false;
            IServerDetails details = null;
            try
            {
                var addr = new EndpointAddress(new Uri("net.tcp://" +
                                                       address.Uri.Host + "/DiscoveryService"));

                var channel = new BaseConnection<IDiscoveryChannel>(
                                        "DiscoveryService", addr, Context, ModuleType, ModuleSettings.ModuleName);

                connected = channel.Connect();
                details = channel.Channel.GetServerDetails();

                var chan = channel.Channel as IContextChannel;
                if (chan != null)
                {
                    //If the channel is broken, accessing Close() in an application traps
                    //We don't want that in a finally section, so add a time limit.
                    chan.OperationTimeout = TimeSpan.FromMilliseconds(3000);
                    if (chan.State == CommunicationState.Opened)
                        channel.Channel.UnRegister();
                    chan.Close();
                }
            }
            catch(Exception xcpt)
            {
                ReportMessage("Error getting Piccadilly address: " + xcpt.Message + Environment.NewLine + xcpt.StackTrace, LogLevel.Error);
            }

            if (connected)
            {
                return details;
            }

            return null;
        }

        /// <summary>
        /// Disconnects only connections that report IsConnected; the others keep their objects and
        /// addresses.
        /// </summary>
        private void CloseChannels()
        {
            if (TrackerChannel != null && TrackerChannel.IsConnected)
            {
                TrackerChannel.Disconnect();
            }
            if (AreaChannel != null && AreaChannel.IsConnected)
            {
                AreaChannel.Disconnect();
            }
            if (ConfigChannel != null && ConfigChannel.IsConnected)
            {
                ConfigChannel.Disconnect();
            }
            if (CameraChannel != null && CameraChannel.IsConnected)
            {
                CameraChannel.Disconnect();
            }
            if (RulePluginConfigChannel != null && RulePluginConfigChannel.IsConnected)
            {
                RulePluginConfigChannel.Disconnect();
            }
            if (LoggingChannel != null && LoggingChannel.IsConnected)
            {
                LoggingChannel.Disconnect();
            }

            ReportMessage("All channels closed.");
        }

        /// <summary>
        /// Matches the signature of BaseConnection.OnChannelFault. It only flags Faulting and
        /// records the channel, leaving reporting and reconnecting to the watchdog. Faults arriving
        /// while already faulted or connecting are ignored, so the first failing channel's name is
        /// the one reported.
        /// </summary>
        protected void ChannelFaultHandler(object sender, FaultEventArgs e)
        {
            if (IsFaulted || IsConnecting)
            {
                return;
            }

            _channelName = e.ChannelName;

            _currentState = WCFConnectionState.Faulting;
        }

        private bool _disposed;

        /// <summary>
        /// Runs once, guarded by _disposed. Setting the required state to Disconnected makes later
        /// watchdog ticks return early, and connected channels are then closed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            if (disposing)
            {
                // Free other state (managed objects).

                _requiredState = WCFConnectionState.Disconnected;

                CloseChannels();
            }
            _disposed = true;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Uses Debug level unless another level is given; with no subscriber the message is
        /// dropped.
        /// </summary>
        protected void ReportMessage(string message, LogLevel level = LogLevel.Debug)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(this, new OnTextMessageEventArgs(message, level, false));
            }
        }

        #endregion
    }
}
