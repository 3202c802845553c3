/*
 * Wraps one WCF duplex client connection to Address. A cached factory, built either from a named
 * config endpoint or from an in-code net.tcp binding, creates a channel of T. The channel is
 * opened and the module registers itself with the service. Connect attaches a Faulted handler to
 * each new channel, and Disconnect detaches it, unregisters, closes or aborts, and clears Channel.
 * Faults reach subscribers as OnChannelFault carrying the service name. IsConnected reflects only
 * the last Connect or Disconnect, not later faults.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.WCF.Interfaces;
using Witness.Framework.WCF.EventArgs;

namespace Witness.Framework.WCF
{
    public class BaseConnection<T>: IBaseConnection<T> where T : class 
    {
        #region declarations

        /// <summary>
        /// Built on the first Connect and reused afterwards. Binding and callback context are fixed
        /// then, while Address is read again on every CreateChannel.
        /// </summary>
        DuplexChannelFactory<T> _channelFact;
        private readonly ApplicationTypes _appType;
        private readonly string _moduleName;
        private readonly IWitnessCallbackHandler _context;

        #endregion

        #region Properties

        /// <summary>
        /// Names the client endpoint in configuration when Connect runs without noConfig, and
        /// labels fault events.
        /// </summary>
        private string ServiceName { get; set; }

        public bool Required { get; set; }
        public bool IsConnected { get; private set;}
        public T Channel { get; private set;}

        #endregion

        #region Events
        public event EventHandler<FaultEventArgs> OnChannelFault;

        #endregion

        #region Constructors
        public BaseConnection(string serviceName, EndpointAddress address, IWitnessCallbackHandler context, ApplicationTypes appType, string name)
        {
            Address = address;
            ServiceName = serviceName;
            _appType = appType;
            _moduleName = name;
            _context = context;       
        }

        #endregion

        #region IBaseConnection Members

        /// <summary>
        /// The connection manager replaces this after discovery, and the next Connect uses the new
        /// value even though the factory is reused.
        /// </summary>
        public EndpointAddress Address { private get; set; }


        /// <summary>
        /// Returns true only when the channel opened and Register succeeded. Any exception,
        /// including a missing Address, becomes false with IsConnected cleared. noConfig matters
        /// only on the first call, because it decides how the cached factory is built.
        /// </summary>
        public bool Connect(bool noConfig = false)
        {
            try
            {
                if (Address == null)
                {
                    throw new Exception("No endpoint address set.");
                }
                if (_channelFact == null)
                {
                    if (noConfig)
                    {
                        // Self-contained binding with large size limits and quotas, one-minute
                        // open and send timeouts, and an unlimited receive timeout so an idle
                        // duplex callback channel is not timed out.
                        _channelFact = new DuplexChannelFactory<T>(
                            _context, new NetTcpBinding
                                                                 {
                                                                     Name = "WitnessServices",
                                                                     OpenTimeout = new TimeSpan(0,1,0),
                                                                     CloseTimeout = new TimeSpan(0,0,30),
                                                                     SendTimeout = new TimeSpan(0,1,0),
                                                                     //receiveTimeout - default for .net 4.0 for a duplexchannel callback is 10 minutes
                                                                     ReceiveTimeout = TimeSpan.MaxValue,
                                                                     ListenBacklog = 1000,
                                                                     MaxBufferSize = Int32.MaxValue, // default = 65536 (64k)
                                                                     MaxConnections = 1000,
                                                                     MaxReceivedMessageSize = Int32.MaxValue,
                                                                     MaxBufferPoolSize = Int32.MaxValue,
                                                                     ReaderQuotas = new XmlDictionaryReaderQuotas { MaxStringContentLength = 6553500, MaxArrayLength = 6553500 },
                                                                     Security = new NetTcpSecurity { Mode = SecurityMode.None }
                                                                 }, Address);
                    }
                    else
                    {
                        _channelFact = new DuplexChannelFactory<T>(_context, ServiceName);
                    }
                }
                Channel = _channelFact.CreateChannel(Address);    
                var channel = Channel as IContextChannel;
                if (channel != null)
                {
                    // Attached before Open so faults on this channel reach OnChannelFault;
                    // Disconnect removes it again.
                    channel.Faulted += ChannelFaulted;
                    channel.Open();
                }
                // An opened channel whose Register call fails or returns false still leaves
                // IsConnected false.
                IsConnected = Register();
                return IsConnected;

            }
            catch (Exception)
            {
                IsConnected = false;
                return false;
            }
        }

        /// <summary>
        /// Casts the channel to IWcfClient and sends the application type and module name. A
        /// channel that is not an IContextChannel, a failed cast or a throwing call all yield
        /// false.
        /// </summary>
        private bool Register()
        {
            var channel = Channel as IContextChannel;
            if (channel != null)
            {
                try
                {
                    return Channel != null && ((IWcfClient)Channel).Register(_appType, _moduleName);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing without a channel. Otherwise it detaches the fault handler so closing does
        /// not raise OnChannelFault, unregisters only from an opened channel, then closes, aborting
        /// if any step throws. The finally block always clears Channel and IsConnected, so the next
        /// Connect creates a fresh channel.
        /// </summary>
        public void Disconnect()
        {
            if (Channel == null)
            {
                return;
            }
            var channel = Channel as IContextChannel;
            try
            {
                //attempt to clean up.
                if (channel != null)
                {
                    channel.Faulted -= ChannelFaulted;
                    //If the channel is broken, accessing Close() in an application traps
                    //We don't want that in a finally section, so add a time limit.
                    channel.OperationTimeout = TimeSpan.FromMilliseconds(3000);
                    if (channel.State == CommunicationState.Opened)
                        ((IWcfClient)Channel).UnRegister();
                    channel.Close();
                }
            }
            catch (Exception)
            {
                //Problem occurred during close, Abort channel instead.
                if (channel != null)
                    channel.Abort();        
            }
            finally
            {
                IsConnected = false;
                Channel = null;
            }
        }

        /// <summary>
        /// Passes ServiceName so a subscriber watching several connections can tell which one
        /// failed. With no subscriber the fault is dropped.
        /// </summary>
        private void ChannelFaulted(object sender, System.EventArgs e)
        {
            if (OnChannelFault != null)
            {
                OnChannelFault(this, new FaultEventArgs(ServiceName));
            }
        }
        #endregion
    }
}
