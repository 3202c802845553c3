using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IRadar - an actual physical radar sensor (Chip1, Chip2, Sentinel, PTZ, etc)
    /// </summary>
    public interface IRadar : IDevice, IWitnessObject, IPositioned, ICenterPosition, IObjectBase, IUIProperties, ICloneable
    {
        /// <summary>
        /// Gets or sets a value indicating whether [is enabled].
        /// </summary>
        /// <value><c>true</c> if [is enabled]; otherwise, <c>false</c>.</value>
        bool Enabled { get; set; }

        /// <summary>
        ///     A code used to identify a specific asset
        /// </summary>
        string AssetCode { get; set; }

        /// <summary>
        /// Gets or sets the offset in degrees.
        /// </summary>
        /// <value>The offset.</value>
        double Offset { get; set; }

        /// <summary>
        /// Gets or sets the offset in degrees.
        /// </summary>
        /// <value>The offset.</value>
        double OffsetDegrees { get; set; }

        /// <summary>
        /// Gets or sets the range.
        /// </summary>
        /// <value>The range.</value>
        double Range { get; set; }

        /// <summary>
        /// Gets or sets the radar tracker type
        /// </summary>
        /// <value>The type.</value>
        int Type { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        IConnectionProvider ConnectionProvider { get; set; }

        /// <summary>
        /// Gets or sets the firmware.
        /// </summary>
        /// <value>The firmware.</value>
        IFirmware Firmware { get; set; }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>The status.</value>
        RadarStatus Status { get; }

        /// <summary>
        /// Spacing between range lines drawn for the radar.
        /// </summary>
        double RangeLineStep { get; set; }

        /// <summary>
        /// Relay linked to this radar.
        /// </summary>
        int RelayId { get; set; }
        /// <summary>
        /// Thresholds used to judge radar health; see IRadarHealthThresholds.
        /// </summary>
        IRadarHealthThresholds HealthThresholds { get; set; }
        /// <summary>
        /// Interval between video updates for this radar.
        /// </summary>
        int VideoUpdateInterval { get; set; }

        /// <summary>
        /// Alarms currently raised against this radar.
        /// </summary>
        List<IAlarmInstance> Alarms { get; set; }

        /// <summary>
        /// Target configurable packet filtering.
        /// </summary>
        IArea PacketFilterArea { get; set; }

        /// <summary>
        /// Local IP Address for multicast binding
        /// </summary>
        /// <value>The IP address.</value>
        string InterfaceIPAddress { get; set; }
    }
}
