using System.IO.Ports;

namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// Opens and closes the serial port the form talks to the radio through.
    /// </summary>
    public static class PortClass
    {
        /// <summary>
        /// Opens the named port the way the radio expects it (9600 baud, 8N1, DTR and RTS raised);
        /// false when it does not open.
        /// </summary>
        public static bool ConfigComPort(MySerialPort sp, string portName)
        {
            try
            {
                sp.PortName = portName;
                sp.BaudRate = 9600;
                sp.DataBits = 8;
                sp.Parity = Parity.None;
                sp.StopBits = StopBits.One;
                sp.WriteBufferSize = 1024;
                sp.ReadBufferSize = 1024;
                sp.DtrEnable = true;
                sp.RtsEnable = true;
                sp.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void CloseComPort(MySerialPort sp)
        {
            if (sp.IsOpen)
            {
                sp.Close();
            }
        }
    }
}
