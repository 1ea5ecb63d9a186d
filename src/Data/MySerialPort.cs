/*
 * Adds single-byte sending to SerialPort by wrapping the byte in a one-element array.
 */
using System.IO.Ports;

namespace CPS_NoneDisplay.Data
{
    public class MySerialPort:SerialPort
    {
        public void WriteByte(byte dat)
        {
            var b = new byte[1];
            b[0] = dat;
            // Writes exactly one byte, starting at offset zero.
            Write(b, 0, 1);
        }
    }
}
