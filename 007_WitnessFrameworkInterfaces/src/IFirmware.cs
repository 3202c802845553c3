using System;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    ///     Holds firmware version information
    /// </summary>
    public interface IFirmware : ICloneable
    {
        /// <summary>
        ///     Gets or sets the serial no for the Receiver/Transmitter module in the radar system.
        /// </summary>
        /// <value>
        ///     The serial no.
        /// </value>
        /// 62 Series only
        ushort SerialNo { get; set; }

        /// <summary>
        ///     Gets or sets the radar type.
        /// </summary>
        /// <value>
        ///     The type of the radar.
        /// </value>
        RadarModels RadarType { get; set; }

        /// <summary>
        ///     Gets or sets the mode.
        /// </summary>
        /// <value>
        ///     The mode.
        /// </value>
        RadarMode Mode { get; set; }

        /// <summary>
        ///     Gets or sets the build date of the Receiver/Transmitter module in the radar system.
        /// </summary>
        /// <value>
        ///     The build date.
        /// </value>
        DateTime BuildDate { get; set; }

        /// <summary>
        ///     Gets or sets the service date of the Receiver/Transmitter module in the radar system.
        /// </summary>
        /// <value>
        ///     The service date.
        /// </value>
        DateTime ServiceDate { get; set; }

        /// <summary>
        ///     Gets or sets the front end serial.
        /// </summary>
        /// <value>
        ///     The front end serial.
        /// </value>
        ulong FrontEndSerial { get; set; }

        /// <summary>
        ///     Gets or sets the AA serial. Only applies to 6200
        /// </summary>
        /// <value>
        ///     The AA serial.
        /// </value>
        ushort AASerial { get; set; }

        /// <summary>
        ///     Gets or sets the AD serial. Only applies to 6200
        /// </summary>
        /// <value>
        ///     The AD serial.
        /// </value>
        ushort ADSerial { get; set; }

        /// <summary>
        ///     Gets or sets the firmware version of the Receiver/Transmitter module in the radar system.
        /// </summary>
        /// <value>
        ///     The firmware version.
        /// </value>
        Version FirmwareVersion { get; set; }

        /// <summary>
        ///     Gets or sets the rmb version of the Receiver/Transmitter module in the radar system.
        /// </summary>
        /// <value>
        ///     The rmb version.
        /// </value>
        string RMBVersion { get; set; }

        /// <summary>
        ///     Gets or sets the SOF release date of the Receiver/Transmitter module in the radar system.
        /// </summary>
        /// <value>
        ///     The SOF release date.
        /// </value>
        /// 62 Series only.
        DateTime SOFReleaseDate { get; set; }

        /// <summary>
        ///     Gets or sets the max range selectable.
        /// </summary>
        /// <value>
        ///     The max range TX.
        /// </value>
        ushort MaxRangeTX { get; set;  }

        /// <summary>
        ///     Gets or sets the size of the FFT.
        /// </summary>
        /// <value>
        ///     The size of the FFT.
        /// </value>
        ushort FFTSize { get; set; }

        /// <summary>
        ///     Gets or sets the size of the ADC.
        /// </summary>
        /// <value>
        ///     The size of the ADC.
        /// </value>
        ushort ADCSize { get; set; }

        /// <summary>
        ///     Gets or sets the IP.
        /// </summary>
        /// <value>
        ///     The IP.
        /// </value>
        string IP { get; set; }

        /// <summary>
        ///     Gets or sets the port. 
        /// </summary>
        /// <value>
        ///     The port.
        /// </value>
        ushort Port { get; set; }

        /// <summary>
        ///     Gets or sets the MAC4.
        /// </summary>
        /// <value>
        ///     The MAC4.
        /// </value>
        byte MAC4 { get; set; }

        /// <summary>
        ///     Gets or sets the MAC5.
        /// </summary>
        /// <value>
        ///     The MAC5.
        /// </value>
        byte MAC5 { get; set; }

        /// <summary>
        ///     Gets or sets the subnet mask.
        /// </summary>
        /// <value>
        ///     The subnet mask.
        /// </value>
        string SubnetMask { get; set; }

        /// <summary>
        ///     Gets or sets the default gateway.
        /// </summary>
        /// <value>
        ///     The default gateway.
        /// </value>
        string DefaultGateway { get; set; }

        /// <summary>
        ///     Gets or sets the encoder max.
        /// </summary>
        /// <value>
        ///     The encoder max.
        /// </value>
        ushort EncoderMax { get; set; }

        /// <summary>
        ///     Gets or sets the encoder offset.
        /// </summary>
        /// <value>
        ///     The encoder offset.
        /// </value>
        ushort EncoderOffset { get; set; }

        /// <summary>
        /// Gets or sets the MAC address.
        /// </summary>
        /// <value>
        /// The MAC address.
        /// </value>
        string MACAddress { get; set; }

        /// <summary>
        ///     Gets or sets the expected packet rate
        /// </summary>
        /// <value>
        ///     The expected packet rate
        /// </value>
        ushort ExpectedPacketRate { get; set; }

        /// <summary>
        ///     Gets or sets the expected rotation frequency
        /// </summary>
        /// <value>
        ///     The expected rotation frequency
        /// </value>
        ushort ExpectedRotationFrequency { get; set; }
    }
}
