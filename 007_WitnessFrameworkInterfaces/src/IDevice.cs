/*
 * Base contract for connectable positioned objects; Connect reports success, and IsConnected is
 * read-only.
 */
using System;

namespace Witness.Framework.Interfaces
{
    public interface IDevice : IWitnessObject, ICloneable, IPositioned, ICenterPosition
    {
        bool IsConnected { get; }

        bool Connect();

        void Disconnect();
    }
}
