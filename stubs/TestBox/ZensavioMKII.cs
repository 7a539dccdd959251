// Stand-in for the Zensavio MKII test box: holds the stored tests of ZensavioMKII.txt (copied beside
// the program) and answers the commands TestBoxFormInteractor sends through the stand-in SerialPort.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SyviRen.Stubs
{
    public class ZensavioMKII
    {
        /// <summary>
        /// The status word the box answers to "#L" ("$L" and four hex digits). Bit 0x4 is the access
        /// key: clear, unless a test sets it here. Nothing else sets it.
        /// </summary>
        public static int StatusWord = 0;

        /// <summary>
        /// The port the box is plugged into; any other value unplugs it.
        /// </summary>
        public static string PortName = "COM3";

        private static ZensavioMKII box;

        private string stSerial = "";
        private string stCalDue = "";
        private List<List<string>> Tests = new List<List<string>>();
        private string stCommand = "";

        /// <summary>
        /// The one box, loaded from its data file on first use.
        /// </summary>
        public static ZensavioMKII Box
        {
            get
            {
                if (box == null)
                {
                    box = new ZensavioMKII(Path.Combine(Path.GetDirectoryName(typeof(ZensavioMKII).Assembly.Location), "ZensavioMKII.txt"));
                }
                return box;
            }
        }

        private ZensavioMKII(string stFile)
        {
            foreach (string stRawLine in File.ReadAllLines(stFile))
            {
                string stLine = stRawLine.Trim();
                if (stLine == "" || stLine.StartsWith("#")) continue;
                if (stLine.StartsWith("SERIAL ")) stSerial = stLine.Substring(7).Trim();
                else if (stLine.StartsWith("CALDUE ")) stCalDue = stLine.Substring(7).Trim();
                else if (stLine == "TEST") Tests.Add(new List<string>());
                else Tests[Tests.Count - 1].Add(stLine);
            }
        }

        /// <summary>
        /// Takes the characters sent to the box and returns its answer to each command they end.
        /// Commands end with CR; break bytes (0xFD 0x00) and line feeds are ignored.
        /// </summary>
        public string Input(string stChars)
        {
            string stReply = "";
            foreach (char c in stChars)
            {
                if (c == '\r' || c == '\n')
                {
                    if (stCommand != "") stReply = stReply + Answer(stCommand);
                    stCommand = "";
                }
                else if (c != (char)0xFD && c != (char)0)
                {
                    stCommand = stCommand + c;
                }
            }
            return stReply;
        }

        private string Answer(string stCmd)
        {
            StringBuilder sbReply = new StringBuilder();
            if (stCmd == "#U") sbReply.Append(stSerial + "\r\n");
            else if (stCmd == "$I") sbReply.Append("$ZENSAVIO MKII\r\n");
            else if (stCmd == "#L") sbReply.Append("$L" + StatusWord.ToString("X4") + "\r\n");
            else if (stCmd == "#D") sbReply.Append("$" + stCalDue + "\r\n");
            else if (stCmd == "$Ra11" || stCmd == "$RA" || stCmd.StartsWith("$Rx"))
            {
                // "$Ra11": the first record of each test; "$Rx<n>": the records of test n (from 1);
                // "$RA": every record.
                for (int i = 0; i < Tests.Count; i++)
                {
                    if (stCmd.StartsWith("$Rx") && stCmd != "$Rx" + (i + 1)) continue;
                    for (int j = 0; j < Tests[i].Count; j++)
                    {
                        if (stCmd == "$Ra11" && j > 0) break;
                        sbReply.Append(Tests[i][j] + "\r\n");
                    }
                }
            }
            return sbReply.Append("$0\r\n").ToString();
        }
    }
}
