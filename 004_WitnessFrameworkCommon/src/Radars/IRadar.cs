/*
 * Radar device contract that groups identity fields, network settings and connection state. A
 * connection is started through TryConnect rather than a Connect method, and progress is reported
 * through OnConnectionAttempt and OnConnectionStateChanged. Received packets arrive through
 * OnNewPacketReady, and raw bytes go out through Write. IsConnected is the only read-only
 * property; every other property has a setter, so implementations can be filled in from
 * configuration.
 */
using System;
using System.Net.Sockets;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Radars
{
    /// <summary>
    /// Interface to be implemented where classes represent a radar
    /// </summary>
    public interface IRadar
    {
        #region Properties        

        #region Radar INI Properties

        string SerialNo { get; set; }
        string RadarModel { get; set; }
        string FirmwareVersion { get; set; }
        int PacketLength { get; set; }
        string FrontendSerial { get; set; }
        string AnalogueSerial { get; set; }
        string DigitalSerial { get; set; }
        int EncoderMax { get; set; }
        int EncoderOffset { get; set; }
        string BuildDate { get; set; }
        string LastServiceDate { get; set; }
        int RadarMode { get; set; }

        #endregion

        #region Communication Properties

        string IP { get; set; }
        string SubnetMask { get; set; }
        string DefaultGW { get; set; }
        int PortNumber { get; set; }
        string MacAddress { get; set; }
        bool IsConnected { get; }
        bool AutoReconnect { get; set; }
        int MaxReconnectAttempts { get; set; }

        #endregion

        #endregion

        #region Methods
        void Disconnect();
        #endregion

        #region Events

        event EventHandler<OnConnectionStateChangeEventArgs> OnConnectionStateChanged;
        event EventHandler<EventArgs> OnConnectionAttempt;

        /// <summary>
        /// TryConnect is an ordinary method placed among the events; it returns nothing, so the
        /// caller learns the outcome from the events or from IsConnected.
        /// </summary>
        void TryConnect();
        #endregion

        #region Delegates

        event EventHandler<NewRadarDataPacketEventArgs> OnNewPacketReady;

        #endregion

        #region Send Data

        void Write(byte[] data);

        #endregion
    }
}
