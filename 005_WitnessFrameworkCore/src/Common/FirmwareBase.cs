/*
 * Describes a radar unit's firmware and network settings. It is filled either from another
 * IFirmware, copying values as they are, or from a protobuf message. The protobuf path converts
 * epoch-millisecond timestamps, parses the version string and casts integers down. MACAddress is
 * derived: each write to MAC4 or MAC5 rebuilds it from a fixed prefix and those two bytes.
 */
using System;
using Witness.Framework.Core.Protobuf.Interfaces.Radar;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Common
{
    public class FirmwareBase : IFirmware, ICloneable
    {
        private const string GalvazaMACPrefix = "00-50-C2-69-";

        private byte _mac4;
        private byte _mac5;

        public FirmwareBase()
        {}

        public FirmwareBase(IFirmware firmware)
            : this()
        {
            // A null source leaves every property at its default, and MACAddress stays unset
            // because neither MAC setter runs.
            if (firmware == null) return;

            SerialNo = firmware.SerialNo;
            Mode = firmware.Mode;
            RadarType = firmware.RadarType;
            BuildDate = firmware.BuildDate;
            ServiceDate = firmware.ServiceDate;
            FrontEndSerial = firmware.FrontEndSerial;
            AASerial = firmware.AASerial;
            ADSerial = firmware.ADSerial;
            FirmwareVersion = firmware.FirmwareVersion;
            RMBVersion = firmware.RMBVersion;
            SOFReleaseDate = firmware.SOFReleaseDate;
            MaxRangeTX = firmware.MaxRangeTX;
            FFTSize = firmware.FFTSize;
            ADCSize = firmware.ADCSize;
            IP = firmware.IP;
            Port = firmware.Port;
            // Each of these two setters rebuilds MACAddress; the string built after MAC5 is the
            // final one.
            MAC4 = firmware.MAC4;
            MAC5 = firmware.MAC5;
            SubnetMask = firmware.SubnetMask;
            DefaultGateway = firmware.DefaultGateway;
            EncoderMax = firmware.EncoderMax;
            EncoderOffset = firmware.EncoderOffset;
            ExpectedPacketRate = firmware.ExpectedPacketRate;
            ExpectedRotationFrequency = firmware.ExpectedRotationFrequency;
        }
        public FirmwareBase(IProtobufFirmware firmware)
        {
            // Timestamps are milliseconds after this epoch, so 86,400,000 adds exactly one day.
            // The DateTime kind is Unspecified.
            var baseDate = new DateTime(1970, 1, 1);
            SerialNo = firmware.SerialNo;
            Mode = (RadarMode)firmware.Mode;
            RadarType = firmware.RadarType;
            BuildDate = baseDate.AddMilliseconds(firmware.BuildDate);
            ServiceDate = baseDate.AddMilliseconds(firmware.ServiceDate);
            FrontEndSerial = firmware.FrontEndSerial;
            AASerial = firmware.AASerial;
            ADSerial = firmware.ADSerial;
            // Version.Parse throws if the string is null or not in major.minor[.build[.revision]]
            // form, which fails the whole constructor.
            FirmwareVersion = Version.Parse(firmware.FirmwareVersion);
            RMBVersion = firmware.RMBVersion;
            SOFReleaseDate = baseDate.AddMilliseconds(firmware.SOFReleaseDate);
            // Outside a checked context these casts keep only the low bits. For example, 70000
            // cast to ushort becomes 4464.
            MaxRangeTX = (ushort)firmware.MaxRangeTX;
            FFTSize = (ushort)firmware.FFTSize;
            ADCSize = (ushort)firmware.ADCSize;
            IP = firmware.IP;
            Port = (ushort)firmware.Port;
            MAC4 = (byte)firmware.MAC4;
            MAC5 = (byte)firmware.MAC5;
            SubnetMask = firmware.SubnetMask;
            DefaultGateway = firmware.DefaultGateway;
            EncoderMax = (ushort)firmware.EncoderMax;
            EncoderOffset = (ushort)firmware.EncoderOffset;
            ExpectedPacketRate = (ushort)firmware.ExpectedPacketRate;
            ExpectedRotationFrequency = (ushort)firmware.ExpectedRotationFrequency;
        }

        public ushort SerialNo { get; set; }
        public RadarMode Mode { get; set; }
        public RadarModels RadarType { get; set; }
        public DateTime BuildDate { get; set; }
        public DateTime ServiceDate { get; set; }
        public ulong FrontEndSerial { get; set; }
        public ushort AASerial { get; set; }
        public ushort ADSerial { get; set; }
        public Version FirmwareVersion { get; set; }
        public string RMBVersion { get; set; }
        public DateTime SOFReleaseDate { get; set; }
        public ushort MaxRangeTX { get; set; }
        public ushort FFTSize { get; set; }
        public ushort ADCSize { get; set; }
        public string IP { get; set; }
        public ushort Port { get; set; }
        public byte MAC4
        {
            get { return _mac4; }
            set
            {
                _mac4 = value;
                SetMACAddress();
            }
        }
        public byte MAC5
        {
            get { return _mac5; }
            set
            {
                _mac5 = value;
                SetMACAddress();
            }
        }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public ushort EncoderMax { get; set; }
        public ushort EncoderOffset { get; set; }
        public string MACAddress { get; set; }
        public ushort ExpectedPacketRate { get; set; }
        public ushort ExpectedRotationFrequency { get; set; }

        #region Functions
        private void SetMACAddress()
        {
            // Each byte is written as hex, lowercased and without padding. MAC4 = 10 and MAC5 =
            // 255 append "a-ff".
            MACAddress = GalvazaMACPrefix + _mac4.ToString("X").ToLower() + '-' + _mac5.ToString("X").ToLower();
        }

        public override string ToString()
        {
            return string.Format("Serial:{0}, AASerial:{1}, ADSerial:{2}, FESerial:{3}, ExpectedPacketRate:{4}",
                SerialNo, AASerial, ADSerial, FrontEndSerial, ExpectedPacketRate);
        }

        public object Clone()
        {
            // Shallow copy. The fields are numbers, DateTimes, strings and a Version, all
            // immutable, so later property changes on one copy do not show in the other.
            return MemberwiseClone();
        }
        #endregion Functions
    }
}
