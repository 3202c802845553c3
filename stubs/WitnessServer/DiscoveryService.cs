// Plain stand-in for the Witness communications server, which is not part of this repository.
// Its discovery service, written for this repository on 008's ContractImplementation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Witness.Framework.WCF;
using Witness.Framework.WCF.Interfaces;

namespace WitnessServer
{
    /// <summary>
    /// One service object for all clients: Register and UnRegister come from
    /// <see cref="ContractImplementation{TCallback}"/>, which keeps each client's callback channel.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DiscoveryService : ContractImplementation<IDiscoveryCallback>, IDiscoveryService
    {
        #region Declarations

        private volatile string _witnessConfig = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// What GetWitnessConfig returns.
        /// </summary>
        public string WitnessConfig
        {
            get { return _witnessConfig; }
            set { _witnessConfig = value; }
        }

        /// <summary>
        /// The names of the registered clients.
        /// </summary>
        public IList<string> RegisteredClients
        {
            get { return CallbackLookup.Select(c => c.Name).ToList(); }
        }

        #endregion

        #region IDiscoveryService Members

        /// <summary>
        /// Returns <see cref="WitnessConfig"/>.
        /// </summary>
        public string GetWitnessConfig()
        {
            return WitnessConfig;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets <see cref="WitnessConfig"/> and sends it to every registered client with the
        /// WitnessConfigUpdated callback; returns the number of clients it was sent to (a client whose
        /// channel fails is reported through OnServiceError).
        /// </summary>
        public int PublishWitnessConfig(string witnessConfig)
        {
            WitnessConfig = witnessConfig;

            var sent = 0;
            foreach (var client in GetClientsOfType<IDiscoveryCallback>())
            {
                try
                {
                    client.WitnessConfigUpdated(witnessConfig);
                    sent++;
                }
                catch (Exception xcpt) when (xcpt is CommunicationException || xcpt is TimeoutException)
                {
                    ServiceError("PublishWitnessConfig", xcpt);
                }
            }

            return sent;
        }

        #endregion
    }
}
