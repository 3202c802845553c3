/*
 * Event payload carrying one received radar data packet, set once in the constructor and exposed
 * as a read-only field.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Radars
{
    public class NewRadarDataPacketEventArgs : EventArgs
    {
        #region Fields

        public readonly IRadarDataPacket Packet;

        #endregion Fields

        #region Constructors/Destructor

        public NewRadarDataPacketEventArgs(IRadarDataPacket packet)
        {
            Packet = packet;
        }

        #endregion Constructors/Destructor
    }
}
