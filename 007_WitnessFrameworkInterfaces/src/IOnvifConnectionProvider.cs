/*
 * A connection provider for an ONVIF device, holding its address, user name and password.
 */
using System;

namespace Witness.Framework.Interfaces
{
    public interface IOnvifConnectionProvider : IConnectionProvider, IAuditable, IObjectBase, ICloneable
    {
        string Address { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
    }
}
