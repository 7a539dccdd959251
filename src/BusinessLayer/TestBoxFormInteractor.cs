/*
 * Talks to a test box over a serial port with short text commands ending in a carriage return, and
 * turns the replies into strings, lists of lines or a time. The public entry points first run
 * FindAndOpenComport, which scans the ports and leaves the matching one open; the private readers
 * then send one command, wait and close the port, so each of them needs a fresh open. Replies are
 * gathered by the DataReceived handler into DataReceivedFromTestbox, and TransferringData drops to
 * false once a "$0" line ending is seen, which lets the polling loops stop before using all their
 * Delay calls.
 */
namespace BusinessLayer
{
    using System;
    using System.Windows.Forms;

    public class TestBoxFormInteractor
    {
        /// <summary>
        /// True while a command waits for its reply; each sender sets it and port_DataReceived_1
        /// clears it, so together with the loop counters it bounds every wait.
        /// </summary>
        private bool TransferringData;
        public string ComPortName;
        private string InputData = string.Empty;
        /// <summary>
        /// Holds every character received since a method last cleared it; each command clears it
        /// before sending so an older reply does not mix into the parse.
        /// </summary>
        public string DataReceivedFromTestbox = "";

        public BriraTec.Communication TestBoxPort = new BriraTec.Communication();

        public TestBoxFormInteractor()
        {
            // The handler is attached once here, not on each open of the port.
            TestBoxPort.sp.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.port_DataReceived_1);
        }

        /// <summary>
        /// Gets the calibration due date from the test box.
        /// </summary>
        /// <returns></returns>
        public string Get_Calibrateduedate()
        {
            // The scan must run first, because Get_CalibrationDue only writes to the port that
            // FindAndOpenComport left open.
            FindAndOpenComport();
            return Get_CalibrationDue();
        }

        /// <summary>
        /// Gets the listoff headers from test box.
        /// </summary>
        /// <returns></returns>
        public string[] FindConnectedTestBoxAndGetHeaders()
        {
            FindAndOpenComport();
            return GetListOffHeadersFromTestBox();
        }

        /// <summary>
        /// Transfers all tb data.
        /// </summary>
        /// <returns></returns>
        public string[] TransferAllTBData()
        {
            // GetAllRawRecordDataSetFromTestBox runs its own port scan, so no earlier open is
            // needed.
            return GetAllRawRecordDataSetFromTestBox(ComPortName);
        }

        /// <summary>
        /// Finds the comport.
        /// </summary>
        /// <returns></returns>
        private string FindAndOpenComport()
        {
            // Closes any port left open by an earlier call before the scan opens one.
            TestBoxPort.CloseCom();

            string[] ArrayComPortsNames = null;
            int indexOfComPort = -1;
            string comPortName = null;

            ArrayComPortsNames = TestBoxPort.GetComPorts();

            // With comPortName still null, no non-null name can match, so this loop stops at the
            // last index; e.g. three ports give indexOfComPort 2 and the loop below tries all
            // three. With no ports it stays -1 and nothing is tried.
            if (ArrayComPortsNames.Length > 0)
            {
                do
                {
                    indexOfComPort += 1;
                } while (!(ArrayComPortsNames[indexOfComPort] == comPortName) && indexOfComPort != ArrayComPortsNames.GetUpperBound(0));
            }

            for (int i = 0; i <= indexOfComPort; i++)
            {
                string intcomPortName = ArrayComPortsNames[i];
                // A trailing "c" is dropped only from the name used to open the port; comPortName
                // later keeps the full list entry.
                if (intcomPortName.Substring(intcomPortName.Length - 1, 1) == "c")
                {

                    intcomPortName = intcomPortName.Substring(0, intcomPortName.Length - 1);

                }

                if (TestBoxPort.OpenCom(intcomPortName))
                {
                    TestBoxPort.Send_Break();
                    TestBoxPort.Send_Break();
                    TestBoxPort.Send_Break();

                    byte end = 13;
                    DataReceivedFromTestbox = "";
                    string Tx_Buf = "$I";
                    Tx_Buf = Tx_Buf + (char)end;
                    TestBoxPort.SendToComPort(Tx_Buf);
                    TestBoxPort.Delay();
                    // The reply must contain "ZENSAVIO" after its first character (IndexOf > 0).
                    // Otherwise the port is closed and the next one is tried.
                    if (DataReceivedFromTestbox.IndexOf("ZENSAVIO") > 0)
                    {
                        Tx_Buf = "#x";
                        Tx_Buf = Tx_Buf + (char)end;
                        TestBoxPort.SendToComPort(Tx_Buf);
                        TestBoxPort.Delay();
                        DataReceivedFromTestbox = "";
                        Tx_Buf = "#L" + (char)end;
                        TestBoxPort.SendToComPort(Tx_Buf);
                        TestBoxPort.Delay();
                        string hex = "";
                        // A "$L00" reply means the box answered the key query; without it the scan
                        // ends with this port left open and comPortName still null.
                        if (DataReceivedFromTestbox.IndexOf("$L00") >= 0)
                        {
                            // Takes four hex digits starting at the "00" after "$L"; e.g. "$L0004"
                            // gives "0004", value 4, and 4 & 0x4 passes, while "$L0003" gives 3
                            // and throws.
                            hex = DataReceivedFromTestbox.Substring(DataReceivedFromTestbox.IndexOf("$L00") + 2, 4);
                            short value = Int16.Parse(hex, System.Globalization.NumberStyles.HexNumber);
                            if ((value & 0x4) == 0x4)
                            {
                                comPortName = ArrayComPortsNames[i];
                                // Breaking here leaves the port open for the caller's next
                                // command.
                                break;
                            }
                            else
                            {
                                // The exception leaves the scan with this port still open.
                                throw new UserInputException("Access key required.", "");
                            }
                        }
                        else
                        {
                            break;
                        }

                    }

                    // Reached only when the identify reply did not match: the port is closed and
                    // the next name is tried.
                    DataReceivedFromTestbox = "";
                    TestBoxPort.CloseCom();
                }
            }
            DataReceivedFromTestbox = "";


            // Returns "0" when no port is open, otherwise the matched name; the callers here
            // ignore this value and rely on the port being open.
            if (TestBoxPort.Status() == false)
            {
                return "0";
            }
            else
            {
                return comPortName;
            }

        }

        /// <summary>
        /// Gets the calibration due date from the test box.
        /// </summary>
        /// <returns></returns>
        private string Get_CalibrationDue()
        {
            // Same pattern as the other readers: set the flag, clear the buffer, send, then poll.
            TransferringData = true;
            DataReceivedFromTestbox = "";

            byte end = 13;
            string Tx_Buf = "#D";
            Tx_Buf = Tx_Buf + (char)end;

            TestBoxPort.SendToComPort(Tx_Buf);
            int loop_count;
            // At most ten Delay calls; an earlier "$0" ending cuts the wait short.
            loop_count = 10;
            while (TransferringData && loop_count > 0)
            {
                TestBoxPort.Delay();
                loop_count--;
            }
            string st_Cal_Due_Date_From_TB = "";
            // The reply must be at least 12 characters; the result is the ten characters after the
            // first one, so "xABCDEFGHIJ$" gives "ABCDEFGHIJ". Shorter replies yield an empty
            // string.
            if (DataReceivedFromTestbox.Length > 11)
            {
                st_Cal_Due_Date_From_TB = DataReceivedFromTestbox.Substring(1, 10);
            }

            TestBoxPort.CloseCom();

            return st_Cal_Due_Date_From_TB;
        }

        /// <summary>
        /// Gets the listoff headers from test box.
        /// </summary>
        /// <returns></returns>
        private string[] GetListOffHeadersFromTestBox()
        {
            // Starts with two null slots; the first kept line resizes it to one, so a reply with
            // no usable lines returns two nulls.
            string[] stReturnListOfTestsFromTB = new string[2];

            TransferringData = true;
            DataReceivedFromTestbox = "";

            byte end = 13;
            string Tx_Buf = "#U";
            Tx_Buf = Tx_Buf + (char)end;

            TestBoxPort.SendToComPort(Tx_Buf);
            int loop_count;
            loop_count = 10;
            while (TransferringData && loop_count > 0)
            {
                TestBoxPort.Delay();
                loop_count--;
            }

            // The first five characters of the "#U" reply are appended to each header line as the
            // serial number; a reply of four characters or fewer leaves it empty.
            string SerialnoFromTestbox = "";
            if (DataReceivedFromTestbox.Length > 4)
            {
                SerialnoFromTestbox = DataReceivedFromTestbox.Substring(0, 5);
            }

            DataReceivedFromTestbox = "";

            //Get Header

            // Set again, since the "#U" reply may already have ended with "$0" and cleared it.
            TransferringData = true;
            Tx_Buf = "$Ra11" + (char)end;
            TestBoxPort.SendToComPort(Tx_Buf);
            loop_count = 10;
            while (TransferringData && loop_count > 0)
            {
                TestBoxPort.Delay();
                loop_count--;
            }

            string incomingstring = "";
            int iLength = DataReceivedFromTestbox.Length;
            int iCnt = 0;
            // Splits the buffer at each '\n'; a line is cut at its first '\r' only when that sits
            // past index 1, so a bare "\r\n" is left whole and then dropped by the length test.
            for (int i = 0; i < iLength; i++)
            {
                incomingstring = incomingstring + DataReceivedFromTestbox.Substring(i, 1);
                if (DataReceivedFromTestbox.Substring(i, 1) == "\n")
                {
                    int pos = incomingstring.IndexOf("\r");
                    if (pos > 1)
                    {
                        incomingstring = incomingstring.Substring(0, pos);
                    }

                     

                    // Lines of three characters or fewer, such as the "$0" terminator, are
                    // skipped; e.g. "H1 test" with serial "12345" becomes "H1 test 12345".
                    if (incomingstring.Length > 3)
                    {
                        // Array.Resize grows the result by one slot per kept line, copying the
                        // earlier entries.
                        Array.Resize(ref stReturnListOfTestsFromTB, iCnt + 1);
                        stReturnListOfTestsFromTB[iCnt++] = incomingstring + " " + SerialnoFromTestbox;
                    }

                    incomingstring = "";
                }
            }

            TestBoxPort.CloseCom();

            return stReturnListOfTestsFromTB;
        }

        /// <summary>
        /// Gets the raw record data set from test box.
        /// </summary>
        /// <param name="Comport"></param>
        /// <returns></returns>
        private string[] GetAllRawRecordDataSetFromTestBox(string Comport)
        {

            // A reply with no kept lines returns this single null slot.
            string[] stReturnListOfTestsFromTB = new string[1];
            int iCnt = 0;
            FindAndOpenComport();
            TransferringData = true;
            DataReceivedFromTestbox = "";
            
                byte end = 13;
            string Tx_Buf = "$RA";
            Tx_Buf = Tx_Buf + (char)end;

            TestBoxPort.SendToComPort(Tx_Buf);
            int loop_count;
            // Up to 200 Delay calls, the longest wait of the readers, because this reply carries
            // every record.
            loop_count = 200;
            while (TransferringData && loop_count > 0)
            {
                TestBoxPort.Delay();
                loop_count--;
            }

            string incomingstring = "";
            int iLength = DataReceivedFromTestbox.Length;

            for (int i = 0; i < iLength; i++)
            {
                incomingstring = incomingstring + DataReceivedFromTestbox.Substring(i, 1);
                if (DataReceivedFromTestbox.Substring(i, 1) == "\n")
                {
                    int pos = incomingstring.IndexOf("\r");
                    if (pos > 1)
                    {
                        incomingstring = incomingstring.Substring(0, pos);
                    }

                    // Records must exceed five characters, so the "$0" terminator and short lines
                    // are not returned.
                    if (incomingstring.Length > 5)
                    {
                        Array.Resize(ref stReturnListOfTestsFromTB, iCnt + 1);
                        stReturnListOfTestsFromTB[iCnt++] = incomingstring;
                    }

                    incomingstring = "";
                }
            }
       

            TestBoxPort.CloseCom();

            return stReturnListOfTestsFromTB;
        }

        /// <summary>
        /// Gets the raw record data set from test box.
        /// </summary>
        /// <param name="RecordNo"></param>
        /// <returns></returns>
        public string[] GetRawRecordDataSetFromTestBox(string RecordNo)
        {

            string[] stReturnListOfTestsFromTB = new string[1];
            int iCnt = 0;
            FindAndOpenComport();
            TransferringData = true;
            DataReceivedFromTestbox = "";

            byte end = 13;
            string Tx_Buf = "$Rx";
            // RecordNo is sent as given between "$Rx" and the carriage return, with no check on
            // its format.
            Tx_Buf = Tx_Buf + RecordNo + (char)end;
            TestBoxPort.SendToComPort(Tx_Buf);
            int loop_count;
            loop_count = 50;
            while (TransferringData && loop_count > 0)
            {
                TestBoxPort.Delay();
                loop_count--;
            }

            string incomingstring = "";
            int iLength = DataReceivedFromTestbox.Length;

            for (int i = 0; i < iLength; i++)
            {
                incomingstring = incomingstring + DataReceivedFromTestbox.Substring(i, 1);
                if (DataReceivedFromTestbox.Substring(i, 1) == "\n")
                {
                    int pos = incomingstring.IndexOf("\r");
                    if (pos > 1)
                    {
                        incomingstring = incomingstring.Substring(0, pos);
                    }

                    if (incomingstring.Length > 5)
                    {
                        Array.Resize(ref stReturnListOfTestsFromTB, iCnt + 1);
                        stReturnListOfTestsFromTB[iCnt++] = incomingstring;
                    }

                    incomingstring = "";
                }
            }

            TestBoxPort.CloseCom();

            // A reply of exactly four characters, such as a bare "$0\r\n", puts "0" in slot 0
            // instead of null.
            if (iLength == 4) stReturnListOfTestsFromTB[0] = "0";

            return stReturnListOfTestsFromTB;
        }

        /// <summary>
        /// Handles the DataReceived event of the port control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.IO.Ports.SerialDataReceivedEventArgs"/> instance containing the event data.</param>
        private void port_DataReceived_1(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                // Runs on the serial port's own event thread, not the thread polling
                // TransferringData; ReadExisting returns whatever is buffered, which may be only
                // part of a reply.
                InputData = TestBoxPort.sp.ReadExisting();
                if (InputData != String.Empty)
                {
                    DataReceivedFromTestbox = DataReceivedFromTestbox + InputData;
                    // The whole buffer is searched each time, so a "$0" split across two events is
                    // still found once its second half arrives.
                    if (DataReceivedFromTestbox.IndexOf("$0\n") >  -1 || DataReceivedFromTestbox.IndexOf("$0\r") > -1)
                    {
                        TransferringData = false;
                    }

                }
            }
            catch (UnauthorizedAccessException)
            {
                // Losing access closes the port; the waiting loop then runs out its count.
                TestBoxPort.sp.Close();
            }
            catch (InvalidOperationException)
            {
                // The port was closed while the data arrived; the late data is dropped.
            }
        }

        /// <summary>
        /// Gets the test time.
        /// </summary>
        /// <param name="st_Test_Time">The St_ test_ time.</param>
        /// <returns></returns>
        public DateTime Get_Test_Time(string st_Test_Time)
        {
            string byte1 = "";
            string byte2 = "";
            string byte3 = "";
            string byte4 = "";
            string byte5 = "";
            string byte6 = "";

            // Needs at least ten hex characters or Substring throws; the slices overlap (0-1, 1-3,
            // 3-4, 5-6, 6-7, 8-9), so the divisions and masks below pick each field's bits out of
            // shared digits.
            byte1 = st_Test_Time.Substring(0, 2);
            byte2 = st_Test_Time.Substring(1, 3);
            byte3 = st_Test_Time.Substring(3, 2);
            byte4 = st_Test_Time.Substring(5, 2);
            byte5 = st_Test_Time.Substring(6, 2);
            byte6 = st_Test_Time.Substring(8, 2);

            int hour = (Int16.Parse(byte1, System.Globalization.NumberStyles.HexNumber) / 4);
            int min = (Int16.Parse(byte2, System.Globalization.NumberStyles.HexNumber) / 8) & 0x7F;
            int sec = Int16.Parse(byte3, System.Globalization.NumberStyles.HexNumber) & 0x7F;
            int day = (Int16.Parse(byte4, System.Globalization.NumberStyles.HexNumber) / 4) & 0x3F;
            int mon = Int16.Parse(byte5, System.Globalization.NumberStyles.HexNumber) & 0x1F;
            int year = Int16.Parse(byte6, System.Globalization.NumberStyles.HexNumber);

            // Each field is hex-formatted and reparsed as decimal, reading it as packed BCD; e.g.
            // hour slice "8C" is 140, /4 gives 35 = 0x23, text "23", hour 23. A digit a-f in any
            // field makes int.Parse throw.
            st_Test_Time = hour.ToString("x");
            hour = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);

            st_Test_Time = min.ToString("x");
            min = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);

            st_Test_Time = sec.ToString("x");
            sec = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);

            st_Test_Time = mon.ToString("x");
            mon = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);

            st_Test_Time = day.ToString("x");
            day = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);

            // The year slice is taken whole and prefixed with "20", giving a year from 2000 to
            // 2099 when both digits are decimal.
            st_Test_Time = "20" + year.ToString("X2");
            year = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);

            // Out-of-range values such as month 0 or day 0 make the DateTime constructor throw.
            return new DateTime(year, mon, day, hour, min, sec);
        }

    }
}
