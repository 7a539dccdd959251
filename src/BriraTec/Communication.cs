using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace BriraTec
{
    public class Communication
    {
        public SerialPort sp = new SerialPort();

        /// <summary>
        /// Gets the status of the serial port.
        /// </summary>
        /// <returns>true if the port is open; false if it is closed.</returns>
        public bool Status()
        {
            if (sp.IsOpen)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets all of the serial ports available.
        /// </summary>
        /// <returns></returns>
        public string[] GetComPorts()
        {
            return SerialPort.GetPortNames();
        }

        public void Delay()
        {
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Tries to open the serial port specified.
        /// </summary>
        /// <param name="ComPort">String containing the serial port name.</param>
        /// <returns>Boolean value whether or not the operation was successful.</returns>
        public bool OpenCom(string ComPort)
        {
            bool ret = false;
            
            // Checks for a valid serial port and tries to open it
            if (ComPort.Length > 3)
            {
                try
                {
                    ret = true;

                    // An already open port is left as it is and reported as a success, even if it
                    // has a different name or settings.
                    if (!sp.IsOpen)
                    {
                        sp.BaudRate = 38400;
                        sp.Parity = Parity.None;
                        sp.PortName = ComPort;
                        sp.Open();
                    }
                }
                catch (Exception)
                {
                    // Closing after a failed open leaves the port closed, so a later call can set
                    // new settings and try again.
                    sp.Close();
                    ret = false;
                }
            }
            return ret;
        }

        public bool CloseCom()
        {
            bool ret = true;
            try
            {
                if (sp.IsOpen)
                    sp.Close();
            }
            catch (UnauthorizedAccessException e)
            {
                ret = false;
                MessageBox.Show(e.Message);
            }

            return ret;
        }

        /// <summary>
        /// Method for transmitting hex data to the remote system via the serial port
        /// </summary>
        /// <param name="temp">String value to be tranmitted</param>
        public bool SendToComPort(string temp)
        {
            bool ret = true;

            if (Status())
            {
                byte feedchar = 0x7F;
                // The carriage return is added before WriteLine, which then adds the port's
                // NewLine as well, so each command ends with CR followed by that terminator.
                feedchar = 13;

                // Concatenate a return character on the end of the string
                temp += (char)feedchar;

                try
                {
                    sp.WriteLine(temp);
                }
                catch (UnauthorizedAccessException e)
                {
                    sp.Close();
                    ret = false;
                    MessageBox.Show(e.Message);
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Sends a "breakout" command over the serial port
        /// </summary>
        public bool Send_Break()
        {
            bool ret = true;

            if (Status())
            {
                byte[] Breakout_Data = new byte[2];
                // The second byte is never set and so is sent as zero; the break is the byte 0xFD
                // followed by 0x00.
                Breakout_Data[0] = Convert.ToByte("fd", 16);
                  
                try
                {
                    sp.Write(Breakout_Data, 0, Breakout_Data.Length);
                }
                catch (UnauthorizedAccessException e)
                {
                    ret = false;
                    MessageBox.Show(e.Message);
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

    }
}
