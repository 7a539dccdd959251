// Stand-in for System.IO.Ports.SerialPort, compiled into the program when it is not built on Windows
// (Mono's own never raises DataReceived): it carries the bytes to and from the Zensavio MKII stand-in.
using System.Threading;
using SyviRen.Stubs;

namespace System.IO.Ports
{
    public class SerialPort
    {
        private string stReceived = "";
        private object oEventLock = new object();

        public bool IsOpen { get; private set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public string PortName { get; set; }
        public string NewLine = "\n";
        public event SerialDataReceivedEventHandler DataReceived;

        /// <summary>
        /// The PC's ports: COM1 with nothing on it, and COM3, where the test box stand-in is plugged in.
        /// </summary>
        public static string[] GetPortNames()
        {
            return new string[] { "COM1", "COM3" };
        }

        public void Open()
        {
            stReceived = "";
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }

        public void WriteLine(string text)
        {
            Write(text + NewLine);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            Write(System.Text.Encoding.GetEncoding(28591).GetString(buffer, offset, count));
        }

        public void Write(string text)
        {
            // Only the port the box is plugged into answers.
            if (PortName != ZensavioMKII.PortName) return;
            string stReply = ZensavioMKII.Box.Input(text);
            if (stReply == "") return;
            lock (oEventLock)
            {
                stReceived = stReceived + stReply;
            }
            // As the hardware does, the event comes on another thread, one event at a time. Its
            // arguments have no public constructor and the program's handler does not read them.
            ThreadPool.QueueUserWorkItem(delegate
            {
                lock (oEventLock)
                {
                    if (IsOpen && DataReceived != null) DataReceived(this, null);
                }
            });
        }

        public string ReadExisting()
        {
            if (!IsOpen) throw new InvalidOperationException("The port is closed.");
            lock (oEventLock)
            {
                string stData = stReceived;
                stReceived = "";
                return stData;
            }
        }
    }
}
