/*
 * Decodes status messages from a radar into an IFirmware object and raises OnFirmwareReceived to
 * tell listeners that stored values changed. Each call to UpdateProperties takes one message: the
 * first byte picks the field and the next bytes hold its value. A changed value is written to the
 * firmware object and passed to ReportFirmwareChange. That method counts reports in _messages and
 * raises the event once at least five Version messages have arrived since the last event, or when
 * the fifteenth report is reached. After fifteen reports all input is ignored until Reset clears
 * both counters.
 */
using System;
using System.Globalization;
using NLog;
using Witness.Framework.Core;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Radars
{
    public class DynamicData
    {
        /// <summary>
        /// Cap on the reports counted in _messages: the fifteenth report forces the event, and
        /// UpdateProperties drops every message once the cap is reached.
        /// </summary>
        private const int MessageCount = 15;
        private readonly IFirmware _firmware;
        /// <summary>
        /// Number of Version messages seen since the last event or Reset, all-zero ones included;
        /// once it is above four, each report with a subscriber raises the event at once.
        /// </summary>
        private int _collectionLoopCount;

        /// <summary>
        /// Counts ReportFirmwareChange calls, not received messages, so one message that changes
        /// two values adds two.
        /// </summary>
        private volatile int _messages;
        public event EventHandler OnFirmwareReceived;

        public DynamicData(IFirmware firmware)
        {
            _firmware = firmware;
        }

        /// <summary>
        /// Expects drData[0] to hold a FirmwareData code and the value in bytes 1 to 4. Most cases
        /// read index 4, so a shorter array throws IndexOutOfRangeException, and an empty array
        /// throws at index 0. A code with no matching case leaves everything unchanged.
        /// </summary>
        public void UpdateProperties(byte[] drData)
        {
            if (drData == null)
                return;

            // Once fifteen reports have been made, nothing more is decoded until Reset.
            if (_messages >= MessageCount)
                return;

            var firmwareData = (FirmwareData) drData[0];

            switch (firmwareData)
            {

                #region Firmware version

                case FirmwareData.Version:
                {
                    // Counted before the zero check, so an all-zero version still moves the event
                    // throttle forward.
                    _collectionLoopCount++;

                    if (drData[1] == 0 &&
                        drData[2] == 0 &&
                        drData[3] == 0 &&
                        drData[4] == 0)
                        break;

                    // Both parts are little-endian 16-bit values: bytes 1 to 4 of 3, 0, 16, 0 give
                    // major 3 and minor 16, parsed as version 3.16.
                    var major = (drData[2] << 8) + drData[1];
                    var minor = (drData[4] << 8) + drData[3];

                    Version version;
                    if (!Version.TryParse(major.ToString("D") + '.' + minor, out version))
                    {
                        ReportFirmwareChange("FirmwareVersion", version);
                        break;
                    }

                    // Version equality compares the components, so an unchanged version is neither
                    // stored nor reported.
                    if (_firmware.FirmwareVersion == version)
                        break;

                    _firmware.FirmwareVersion = version;
                    ReportFirmwareChange("FirmwareVersion", version);
                    break;
                }

                #endregion Firmware version

                #region Software Release Date

                case FirmwareData.SoftwareReleaseDate:
                {
                    // Formats the bytes with no zero padding, so day 5, month 3, year 21 gives
                    // "5/3/21". The string is then read as day/month/year using the invariant
                    // culture, whatever the machine's locale.
                    var day = drData[1].ToString(CultureInfo.InvariantCulture);
                    var month = drData[2].ToString(CultureInfo.InvariantCulture);
                    var year = drData[3].ToString(CultureInfo.InvariantCulture);

                    var date = String.Concat(day, '/', month, '/', year);
                    DateTime releaseDate;
                    if (!DateTime.TryParseExact(date, "d/M/y", CultureInfo.InvariantCulture, DateTimeStyles.None, out releaseDate))
                    {
                        ReportFirmwareChange("SOFReleaseDate", releaseDate);
                        break;
                    }

                    if (_firmware.SOFReleaseDate == releaseDate)
                        break;

                    _firmware.SOFReleaseDate = releaseDate;
                    ReportFirmwareChange("SOFReleaseDate", releaseDate);
                    break;
                }

                #endregion Software Release Date

                #region IP Address

                case FirmwareData.IpAddress:
                {
                    var byte0 = drData[1].ToString(CultureInfo.InvariantCulture);
                    var byte1 = drData[2].ToString(CultureInfo.InvariantCulture);
                    var byte2 = drData[3].ToString(CultureInfo.InvariantCulture);
                    var byte3 = drData[4].ToString(CultureInfo.InvariantCulture);

                    var ipAddress = String.Concat(byte0, '.', byte1, '.', byte2, '.', byte3);

                    if (_firmware.IP == ipAddress)
                        break;

                    _firmware.IP = ipAddress;
                    ReportFirmwareChange("IP", ipAddress);
                    break;
                }

                #endregion IP Address

                #region Port and MAC number

                case FirmwareData.PortAndMacNumber:
                {
                    // The port is stored every time and never reported; only the two MAC bytes
                    // decide whether a report is made.
                    _firmware.Port = (ushort) ((drData[2] << 8) + drData[1]);
                    var reportChange = false;

                    if (drData[3] != _firmware.MAC4)
                    {
                        _firmware.MAC4 = drData[3];
                        reportChange = true;
                    }

                    if (drData[4] != _firmware.MAC5)
                    {
                        _firmware.MAC5 = drData[4];
                        reportChange = true;
                    }

                    if (!reportChange)
                        break;

                    // One report covers both bytes, even when both changed, and passes the
                    // firmware's whole MACAddress value.
                    ReportFirmwareChange("MACAddress", _firmware.MACAddress);
                    break;
                }

                #endregion Port and MAC number

                #region Subnet Mask

                // Decoded the same way as the IP address, with bytes 1 to 4 in order as dotted
                // decimal.
                case FirmwareData.SubnetMask:
                {
                    var byte0 = drData[1].ToString(CultureInfo.InvariantCulture);
                    var byte1 = drData[2].ToString(CultureInfo.InvariantCulture);
                    var byte2 = drData[3].ToString(CultureInfo.InvariantCulture);
                    var byte3 = drData[4].ToString(CultureInfo.InvariantCulture);

                    var subnetMask = String.Concat(byte0, '.', byte1, '.', byte2, '.', byte3);

                    if (_firmware.SubnetMask == subnetMask)
                        break;

                    _firmware.SubnetMask = subnetMask;
                    ReportFirmwareChange("SubnetMask", subnetMask);
                    break;
                }

                #endregion Subnet Mask

                #region Gateway Address

                case FirmwareData.GatewayAddress:
                {
                    var byte0 = drData[1].ToString(CultureInfo.InvariantCulture);
                    var byte1 = drData[2].ToString(CultureInfo.InvariantCulture);
                    var byte2 = drData[3].ToString(CultureInfo.InvariantCulture);
                    var byte3 = drData[4].ToString(CultureInfo.InvariantCulture);

                    var defaultGateway = String.Concat(byte0, '.', byte1, '.', byte2, '.', byte3);

                    if (_firmware.DefaultGateway == defaultGateway)
                        break;

                    _firmware.DefaultGateway = defaultGateway;
                    ReportFirmwareChange("DefaultGateway", defaultGateway);
                    break;
                }

                #endregion Gateway Address

                #region Radar Serial number

                case FirmwareData.RadarOemSerialNumber:
                {
                    // Little-endian, with byte 1 as the low byte, so 0x34, 0x12 gives 0x1234
                    // (4660); bytes 3 and 4 are not read.
                    var serialNo = (ushort) ((drData[2] << 8) + drData[1]);

                    if (_firmware.SerialNo == serialNo)
                        break;

                    _firmware.SerialNo = serialNo;
                    ReportFirmwareChange("SerialNo", serialNo);
                    break;
                }

                #endregion Radar Serial number

                #region Front End Serial number

                case FirmwareData.FrontEndSerialNumber:
                {
                    // Four bytes little-endian with byte 4 highest: 0x78, 0x56, 0x34, 0x12 gives
                    // 0x12345678.
                    var SerialNo = (ulong) ((drData[4] << 24) + (drData[3] << 16) + (drData[2] << 8) + drData[1]);

                    if (_firmware.FrontEndSerial == SerialNo)
                        break;

                    _firmware.FrontEndSerial = SerialNo;
                    ReportFirmwareChange("FrontEndSerial", SerialNo);
                    break;
                }

                #endregion Front End Serial number

                #region Antenna Assembly and Azimith Drive serial numbers

                case FirmwareData.AntennaAssemblyAndAzimuthDriveSerialNumber:
                {
                    // Each serial is compared and reported on its own, so one message can add two
                    // reports toward the fifteen-report cap.
                    var aaSerialNo = (ushort) ((drData[2] << 8) + drData[1]);

                    if (_firmware.AASerial != aaSerialNo)
                    {
                        _firmware.AASerial = aaSerialNo;
                        ReportFirmwareChange("AASerial", aaSerialNo);
                    }

                    var adSerialNo = (ushort) ((drData[4] << 8) + drData[3]);

                    if (_firmware.ADSerial == adSerialNo)
                        break;

                    _firmware.ADSerial = adSerialNo;
                    ReportFirmwareChange("ADSerial", adSerialNo);
                    break;
                }

                #endregion Antenna Assembly and Azimith Drive serial numbers

                #region Encoder data

                case FirmwareData.EncoderDataAndSpeed:
                {
                    var maxEncoderValue = (ushort) ((drData[2] << 8) + drData[1]);
                    if (_firmware.EncoderMax != maxEncoderValue)
                    {
                        _firmware.EncoderMax = maxEncoderValue;
                        ReportFirmwareChange("EncoderMax", maxEncoderValue);
                    }
                    var offsetEncoderValue = (ushort) ((drData[4] << 8) + drData[3]);

                    // A stored offset of zero is treated as not yet set: it is always overwritten
                    // and reported, so a device that sends offset zero reports it on every
                    // message.
                    if (_firmware.EncoderOffset != 0 &&
                        _firmware.EncoderOffset == offsetEncoderValue)
                        break;

                    _firmware.EncoderOffset = offsetEncoderValue;
                    ReportFirmwareChange("EncoderOffset", offsetEncoderValue);
                    break;
                }

                #endregion Encoder data

                #region Firmware build date

                case FirmwareData.FirmwareBuildDate:
                {
                    // The "00" format pads to two digits to match the dd/MM/yy pattern below: day
                    // 7, month 12, year 19 give "07/12/19", read as 7 December. A byte above 99
                    // gives three digits, and the exact parse then fails.
                    var day = drData[1].ToString("00");
                    var month = drData[2].ToString("00");
                    var year = drData[3].ToString("00");

                    // A zero day or month, or a zero year just below, means the device has no
                    // build date, so nothing is stored or reported.
                    if (day == "00" || month == "00")
                        break;

                    if (year == "00")
                        break;

                    var tempDate = String.Concat(day, '/', month, '/', year);
                    DateTime buildDate;

                    if (!DateTime.TryParseExact(tempDate, "dd/MM/yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out buildDate))
                    {
                        ReportFirmwareChange("BuildDate", buildDate);
                        break;
                    }

                    // DateTime equality compares ticks, so the same date received again is
                    // ignored.
                    if (_firmware.BuildDate == buildDate)
                        break;

                    _firmware.BuildDate = buildDate;
                    ReportFirmwareChange("BuildDate", buildDate);
                    break;
                }

                #endregion Firmware build date

                #region Last service date

                case FirmwareData.LastServiceDate:
                {
                    var day = drData[1].ToString("00");
                    var month = drData[2].ToString("00");
                    var year = drData[3].ToString("00");

                    // As for the build date, a zero day, month or year means no service date, so
                    // nothing is stored or reported.
                    if (day == "00" || month == "00" || year == "00")
                        break;

                    var tempDate = String.Concat(day, '/', month, '/', year);
                    DateTime lastServiceDate;
                    if (!DateTime.TryParseExact(tempDate, "dd/MM/yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out lastServiceDate))
                    {
                        ReportFirmwareChange("ServiceDate", lastServiceDate);
                        break;
                    }

                    if (_firmware.ServiceDate == lastServiceDate)
                        break;

                    _firmware.ServiceDate = lastServiceDate;
                    ReportFirmwareChange("ServiceDate", lastServiceDate);
                    break;
                }

                #endregion Last service date

                #region Expected Packet Rate

                case FirmwareData.ExpectedPacketRate:
                {
                    // Bytes 1 and 2 hold the packet rate and bytes 3 and 4 the rotation frequency,
                    // each a little-endian 16-bit value; they are reported separately.
                    var packetRate = (ushort) ((drData[2] << 8) + drData[1]);

                    if (_firmware.ExpectedPacketRate != packetRate)
                    {
                        _firmware.ExpectedPacketRate = packetRate;
                        ReportFirmwareChange("ExpectedPacketRate", packetRate);
                    }

                    var rotationFrequency = (ushort) ((drData[4] << 8) + drData[3]);

                    // This check compares the incoming rotation frequency with the stored
                    // ExpectedRotationFrequency.
                    if (_firmware.ExpectedRotationFrequency != 0 &&
                        _firmware.ExpectedRotationFrequency == rotationFrequency)
                        break;

                    // Reached when the value differs or the stored frequency is zero, so a zero
                    // frequency is stored and reported again on every such message.
                    _firmware.ExpectedRotationFrequency = rotationFrequency;
                    ReportFirmwareChange("ExpectedRotationFrequency", rotationFrequency);

                    break;
                }
                    #endregion Expected Packet Rate
            }
        }

        /// <summary>
        /// Clears both counters, so UpdateProperties accepts messages again after the
        /// fifteen-report cap and the throttle restarts from the first Version message.
        /// </summary>
        public void Reset()
        {
            _messages = 0;
            _collectionLoopCount = 0;
        }

        /// <summary>
        /// Called only after a value has been written to the firmware object. The name and value
        /// are not passed on, since the event carries EventArgs.Empty.
        /// </summary>
        private void ReportFirmwareChange(string name, object value)
        {
            _messages++;

            // Holds the event back while four or fewer Version messages have arrived since the
            // last event, or while nobody is subscribed, unless this is the fifteenth report.
            // Example: with a subscriber and five Version messages seen, any report fires at once;
            // with three seen, reports stay silent until the fifteenth.
            if (_collectionLoopCount <= 4 || OnFirmwareReceived == null)
            {
                if (_messages != MessageCount)
                    return;
            }

            // The delegate is copied to a local, so a subscriber removed on another thread between
            // the check and the call cannot cause a null reference.
            var handler = OnFirmwareReceived;
            if (handler != null)
                handler(this, EventArgs.Empty);
            // Restarting the loop count means the next event needs five more Version messages or
            // the fifteenth report.
            _collectionLoopCount = 0;
        }
    }
}
