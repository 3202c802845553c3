/*
 * Exposes an alarm's identity, configuration and source as settable properties, alongside
 * acknowledgement, activity and timing state. The two Reset methods act on IgnorePeriod and
 * LastSet through implementations.
 */
using System;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// One raised alarm: its configuration, its source and its state.
    /// </summary>
    public interface IAlarmInstance : IObjectBase
    {
        uint AlarmId { get; set; }

        IAlarmConfig AlarmConfig { get; set; }

        IAlarmSource AlarmSource { get; set; }

        /// <summary>
        /// Description and state are get-only through this interface, so callers cannot assign
        /// them.
        /// </summary>
        string AlarmDescription { get; }

        AlarmStateTypes AlarmState { get; }

        IFollowObject FollowObject { get; set; }

        bool IsAcknowledged { get; set; }

        bool IsActive { get; set; }

        int IgnorePeriod { get; set; }

        DateTime LastSet { get; set; }

        void ResetIgnorePeriod();

        void ResetLastSet();
    }
}
