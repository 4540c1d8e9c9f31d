namespace DalreNex
{
    public class Allevex_Piq_Dio_DeviceInterface
    {
        /// <summary>
        /// Only the first length bytes of data are valid, because the array can be longer than what
        /// was read.
        /// </summary>
        public delegate void Cb_ReceiveDataFromDevice(ref byte[] data, uint length);

        private System.IO.Ports.SerialPort         _SerialPort = null;

        private string                             _PortName   = "";
        private Cb_ReceiveDataFromDevice           _Cb_ReceiveDataFromDevice = null;

        //-------
        public string Open(string portName, Cb_ReceiveDataFromDevice cb_ReceiveDataFromDevice)
        {
            string errText = null;

            _PortName  = portName;
            _Cb_ReceiveDataFromDevice = cb_ReceiveDataFromDevice;

            try
            {
                _SerialPort = new System.IO.Ports.SerialPort(portName, 230400, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
                if (_SerialPort != null)
                {
                    _SerialPort.ReadTimeout = 4000;   // ms
                    _SerialPort.WriteTimeout = 6000;  // ms
                    _SerialPort.Open();

                    // Not every host raises DataReceived (Mono never does), so a receive thread
                    // polls the port while it is open and is the one reader on every host.
                    System.Threading.Thread receiveThread = new System.Threading.Thread(ReceiveThread);
                    receiveThread.Name = "DeviceInterfaceReceive";
                    receiveThread.IsBackground = true;
                    receiveThread.Start(_SerialPort);
                }
                else
                {
                    errText = "Could not create serial port " + portName;
                }
            }
            catch
            {
                // The port that failed to open is released, so IsOpen reports it closed.
                this.Close();
                errText = "Could not open serial port " + portName;
            }

            // A null result means the port opened. Otherwise it holds a message naming the port.
            return errText;
        }
        private void ReceiveThread(object serialPort)
        {
            // Ends once Close has cleared or replaced the port it was started for.
            while (_SerialPort == serialPort)
            {
                try
                {
                    sp_DataReceived(serialPort, null);
                }
                catch
                {
                }
                System.Threading.Thread.Sleep(2);
            }
        }
        private void sp_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // The receive thread calls this rather than the UI thread, so the callback also runs
            // there and must marshal any form updates itself. It reads the port it was started
            // for, never one that Close has cleared or a later Open has put in the field.
            System.IO.Ports.SerialPort serialPort = (System.IO.Ports.SerialPort)sender;
            if (serialPort.BytesToRead > 0)
            {
                // read data 
                byte[] bs = new byte[serialPort.BytesToRead];
                // Read can return fewer bytes than requested, so only bytesRead bytes of bs are
                // valid.
                int bytesRead = serialPort.Read(bs, 0, bs.Length);
                if (bytesRead > 0)
                {
                    _Cb_ReceiveDataFromDevice(ref bs, (uint)bytesRead);
                }
            }
        }
        public string Write(ref byte[] buffer, int count)
        {
            string errText = null;

            if (_SerialPort != null)
            {
                try
                {
                    _SerialPort.Write(buffer, 0, count);
                }
                catch
                {
                    // Close port and outer mechanism will try to re-open it
                    this.Close();
                    errText = "Could not write to serial port " + _PortName;
                }
            }
            return errText;
        }
        public bool IsOpen()
        {
            // This checks only that a port object exists. Close sets it to null, so after a failed
            // send this returns false and the caller can call Open again.
            return _SerialPort != null;
        }
        public void Close()
        {
            if (_SerialPort != null)
            {
                try
                {
                    _SerialPort.Close();
                    _SerialPort.Dispose();
                }
                catch
                {
                }
                // The field is cleared even when Close or Dispose throws, so the port always
                // counts as closed afterwards.
                _SerialPort = null;
            }
        }
    }
}
