namespace Witness.Framework.Common.Radars
{
    /// <summary>
    /// Field selector carried in byte 0 of a radar's firmware status message (DynamicData casts
    /// the byte to this enum). The values are the codes the radar sends and are the same ones
    /// Radar.UpdateProperties switches on, so they must not be renumbered.
    /// </summary>
    public enum FirmwareData : byte
    {
        /// <summary>
        /// Firmware (Nios) version: major and minor as two little-endian 16-bit values.
        /// </summary>
        Version = 0,

        /// <summary>
        /// Software (FPGA) release date: day, month and year bytes.
        /// </summary>
        SoftwareReleaseDate = 1,

        /// <summary>
        /// IP address, one octet per byte.
        /// </summary>
        IpAddress = 4,

        /// <summary>
        /// Port as a little-endian 16-bit value, then the last two MAC address octets.
        /// </summary>
        PortAndMacNumber = 5,

        /// <summary>
        /// Subnet mask, one octet per byte.
        /// </summary>
        SubnetMask = 6,

        /// <summary>
        /// Default gateway, one octet per byte.
        /// </summary>
        GatewayAddress = 7,

        /// <summary>
        /// Serial number of the radar (receiver/transmitter module) as a little-endian 16-bit
        /// value.
        /// </summary>
        RadarOemSerialNumber = 8,

        /// <summary>
        /// Front end serial number as a little-endian 32-bit value.
        /// </summary>
        FrontEndSerialNumber = 9,

        /// <summary>
        /// Antenna assembly and azimuth drive serial numbers, two little-endian 16-bit values.
        /// </summary>
        AntennaAssemblyAndAzimuthDriveSerialNumber = 16,

        /// <summary>
        /// Maximum encoder value and encoder offset, two little-endian 16-bit values.
        /// </summary>
        EncoderDataAndSpeed = 17,

        /// <summary>
        /// Firmware build date: day, month and year bytes.
        /// </summary>
        FirmwareBuildDate = 18,

        /// <summary>
        /// Last service date: day, month and year bytes.
        /// </summary>
        LastServiceDate = 19,

        /// <summary>
        /// Expected packet rate and rotation frequency, two little-endian 16-bit values. Radar.cs
        /// does not decode this field; it takes the next code after LastServiceDate, the order in
        /// which DynamicData handles it.
        /// </summary>
        ExpectedPacketRate = 20
    }
}
