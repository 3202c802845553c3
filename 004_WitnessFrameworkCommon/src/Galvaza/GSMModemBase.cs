/*
 * Holds settings for a GSM modem on a serial port. A new instance is disabled, uses COM1 at 115200
 * baud with ResponseTimeout 300, and has Unicode off.
 */
using System;

namespace Witness.Framework.Common.Galvaza
{
    public class GSMModemBase
    {
        public Boolean Enabled { get; set; }
        public String PortName { get; set; }
        public Int32 BaudRate { get; set; }
        public Boolean UseUnicode { get; set; }
        public Int32 ResponseTimeout { get; set; }
        public String SMSServiceCentre { get;set;}

        public GSMModemBase()
        {
            Enabled = false;
            PortName = "COM1";
            BaudRate = 115200;
            ResponseTimeout = 300;
            UseUnicode = false;
        }
    }
}
