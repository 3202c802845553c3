/*
 * Extends the data receiver with radar mode, firmware details and raw byte writes;
 * FirmwareReceived and its event signal when firmware arrives.
 */
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Radars
{
    public interface IRadarCore : IRadarDataReceiver
    {
        int RadarMode { get; set; }

        IFirmware Firmware { get; }
        
        bool FirmwareReceived { get; }
        event System.EventHandler OnFirmwareReceived;

        void Write(byte[] data);

        
    }
}
