// Stand-in for the maker's toolbox (Allevex_CsToolBox), which can't be had: the serial port list.
using System.Collections;
using System.IO.Ports;

namespace Allevex_CsToolBox
{
    public static class Allevex_Ctb_SerialPorts
    {
        /// <summary>
        /// A new table of the serial ports present, from the name shown to the port name to open;
        /// here both are the port name.
        /// </summary>
        public static Hashtable CreateSerialPortTable()
        {
            Hashtable table = new Hashtable();
            foreach (string portName in SerialPort.GetPortNames())
            {
                table[portName] = portName;
            }
            return table;
        }
    }
}
