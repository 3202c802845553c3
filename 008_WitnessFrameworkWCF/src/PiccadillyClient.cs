/*
 * Records one connected application: its type and name, the UTC time this object was created as
 * ConnectedSince, and a callback object that, unlike the other three, can be replaced later.
 */
using System;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.WCF
{
    public class PiccadillyClient
    {
        private readonly ApplicationTypes _appType;
        private readonly DateTime _since;
        private readonly string _name;

        public PiccadillyClient(ApplicationTypes appType, string appName, object client)
        {
            _appType = appType;
            _name = appName;
            _since = DateTime.UtcNow;
            Callback = client;
        }

        public ApplicationTypes AppType
        {
            get { return _appType; }
        }

        public string Name
        {
            get { return _name; }
        }

        public DateTime ConnectedSince
        {
            get { return _since; }
        }

        public object Callback { get; set; }
    }
}
