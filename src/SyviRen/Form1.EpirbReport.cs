/*
 * Builds the EPIRB test report for a range of stored records, both on screen and as a filled PDF
 * form. Generate_EPIRB_Report selects each record in listBoxRecords in turn and hands it to the
 * 121.5 MHz or 406 MHz display method, which read the record from that selection. Both methods
 * write into the decoder's own EPIRB_DataDefinitions object, so later records overwrite the values
 * of earlier ones. Set_EPIRB_406_Fields maps that object onto template field names through a
 * callback, which lets one mapping serve both the PDF writer and the on-screen field list.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.pdf;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The EPIRB 406 MHz report over records iStart..iStop-1 (end exclusive): each 121.5 MHz
        /// record ("31"/"32") and each 406 MHz record ("2B".."2F") is decoded and shown in turn,
        /// into the one shared EPIRB definition, so the last record of each kind gives the values.
        /// iReportType 1 also fills the EPIRB PDF template, 3 lists the template fields with their
        /// values, and other values only update the screen.
        /// </summary>
        private void Generate_EPIRB_Report(int iStart, int iStop, int iReportType)
        {
            // This is the decoder's own definition object, not a copy. Fields that no method here
            // sets, such as stPosition or stDecodedMessage, are read from whatever the decoder has
            // put into it.
            BusinessLayer.EPIRB_DataDefinitions MyEPIRBdatadefinition406 = this.pEPIRB_Decode.EPIRB_DataDefinitions;
            // Clearing first keeps values from a previously shown unit out of this report.
            MyEPIRBdatadefinition406.Clear_All_Info();

            // Every output is hidden until a record shows it again. If the range holds no 121.5 or
            // 406 MHz record, textBox1 stays hidden except for report type 3.
            listBoxOutput.Items.Clear();
            listBoxOutput.Visible = false;
            textBox1.Visible = false;
            groupBoxSaveResult.Visible = false;

            for (int i = iStart; i < iStop; i++)
            {
                // The Show methods take their record from the current selection, so the selection
                // must be moved before each call. It is left on record iStop-1.
                listBoxRecords.SelectedIndex = i;
                // The first two characters of a record give its type, so every record in the range
                // needs at least two.
                string stType = listBoxRecords.SelectedItem.ToString().Substring(0, 2);
                if ((stType == "31") || (stType == "32"))
                {
                    Show_EPIRB_121_Report(MyEPIRBdatadefinition406);
                }
                else if ((stType == "2B") || (stType == "2C") || (stType == "2D") || (stType == "2E") || (stType == "2F"))
                {
                    Show_EPIRB_406_Report(MyEPIRBdatadefinition406);
                }
            }

            if (iReportType == 1)
            {
                // No extra fields are needed here, so an empty action is passed and only the 406
                // MHz fields are written.
                Generate_EPIRB_PDF(MyEPIRBdatadefinition406, af => { });
            }
            else if (iReportType == 3)
            {
                // The field list replaces the screen report that the loop appended.
                textBox1.Clear();
                // Each field becomes one "name value" line, in the order Set_EPIRB_406_Fields sets
                // them, so DECODED is listed twice.
                Set_EPIRB_406_Fields(MyEPIRBdatadefinition406, (stName, stValue) => textBox1.AppendText(stName + " " + stValue + Environment.NewLine));
                textBox1.Visible = true;
            }
        }

        /// <summary>
        /// Reads the 121.5 MHz frequency and level of the selected record into
        /// MyEPIRBdatadefinition and shows them.
        /// </summary>
        private void Show_EPIRB_121_Report(BusinessLayer.EPIRB_DataDefinitions MyEPIRBdatadefinition)
        {
            // Reset so that a later 121.5 MHz record replaces the frequency rather than appending
            // to it.
            MyEPIRBdatadefinition.st121MHzFrq = "";
            // Reads the single hex characters at offsets 17, 19, 21, 23, 25 and 27 and appends
            // each as a decimal number. A comma goes after the third character, because j is
            // always odd and never reaches 28. For example, the characters 1,2,1,5,0,0 give
            // "121,500". A digit from A to F adds two characters, such as "10".
            for (int j = 17; j < 28; j = j + 2)
            {
                MyEPIRBdatadefinition.st121MHzFrq = MyEPIRBdatadefinition.st121MHzFrq + int.Parse(listBoxRecords.SelectedItem.ToString().Substring(j, 1), NumberStyles.HexNumber).ToString();
                if ((j == 21) || (j == 28))
                {
                    MyEPIRBdatadefinition.st121MHzFrq = MyEPIRBdatadefinition.st121MHzFrq + ",";
                }
            }
            // Four hex characters from offset 35 give the level, for example "01F4" gives "500".
            MyEPIRBdatadefinition.st121MHzLevel = int.Parse(listBoxRecords.SelectedItem.ToString().Substring(35, 4), NumberStyles.HexNumber).ToString();

            MyEPIRBdatadefinition.stHeader = "EPRIB 121.5 MHz  RF: " + MyEPIRBdatadefinition.st121MHzFrq +
                " kHz  Level: " + MyEPIRBdatadefinition.st121MHzLevel;

            // Appended, not replaced, so the lines of each record in the range follow one another.
            textBox1.AppendText(MyEPIRBdatadefinition.stHeader);
            textBox1.AppendText(Environment.NewLine);
            textBox1.AppendText(Environment.NewLine);

            this.listBoxOutput.Visible = false;
            textBox1.Visible = true;
            this.groupBoxSaveResult.Visible = true;
        }

        /// <summary>
        /// Decodes the selected 406 MHz record with pEPIRB_Decode into MyEPIRBdatadefinition406 and
        /// shows it in textBox1, with a summary in textBox2.
        /// </summary>
        private void Show_EPIRB_406_Report(BusinessLayer.EPIRB_DataDefinitions MyEPIRBdatadefinition406)
        {
            // Feeds the selected record to the decoder. All the getters below read from that
            // decoded record.
            this.pEPIRB_Decode.InputEPIRBdata(this.listBoxRecords.SelectedItem.ToString());
            MyEPIRBdatadefinition406.TestTime = this.pEPIRB_Decode.Get_Test_time();
            MyEPIRBdatadefinition406.st406MHzFrq = this.pEPIRB_Decode.GetFrequency();

            groupBoxAIS_report.Visible = false;
            // Text is added to what is already there, so earlier records in the same range stay
            // visible above this one.
            textBox1.Text = textBox1.Text + "EPIRB 406 - ";
            groupBoxEPIRB_Report.Visible = true;
            MyEPIRBdatadefinition406.st406MHzLevel = this.pEPIRB_Decode.GetLevel().ToString();
            textBox1.Text = textBox1.Text + "Frequency: " + this.pEPIRB_Decode.GetFrequency() + " MHz  Level: " + this.pEPIRB_Decode.GetLevel();
            textBox1.AppendText(Environment.NewLine);
            MyEPIRBdatadefinition406.st406band = this.pEPIRB_Decode.GetFrequencyBandString();

            MyEPIRBdatadefinition406.stCountryCode = this.pEPIRB_Decode.GetCountryCode();
            textBox1.AppendText("Country code: " + this.pEPIRB_Decode.GetCountryCode());
            textBox1.AppendText(Environment.NewLine);

            MyEPIRBdatadefinition406.stProtocol = this.pEPIRB_Decode.GetProtocol();
            textBox1.AppendText("Protocol: " + this.pEPIRB_Decode.GetProtocol());
            textBox1.AppendText(Environment.NewLine);

            MyEPIRBdatadefinition406.stMessageFormat = this.pEPIRB_Decode.GetMessageFormat();
            textBox1.AppendText("Message: " + this.pEPIRB_Decode.GetMessageFormat());

            // The second BCH check runs only for format 1. For other formats intBCH2_Check keeps
            // whatever value it already had.
            if (MyEPIRBdatadefinition406.iFormat == 1)
            {
                MyEPIRBdatadefinition406.intBCH2_Check = this.pEPIRB_Decode.BCH2_Check();
            }

            textBox1.AppendText(Environment.NewLine);

            if (this.pEPIRB_Decode.BCH_Check() == 1)
            {
                textBox1.AppendText("BCH code check OK.");
            }
            else
            {
                textBox1.AppendText("BCH code check failed.");
            }

            // The debug line shows only the results 1 and 0. Any other value prints nothing.
            if (checkBoxDebugInfo.Checked == true)
            {
                if (MyEPIRBdatadefinition406.intBCH2_Check == 1)
                {
                    textBox1.AppendText("  BCH code2 check OK.");
                }
                else if (MyEPIRBdatadefinition406.intBCH2_Check == 0)
                {
                    textBox1.AppendText("  BCH code2 check Failed.");
                }
            }


            MyEPIRBdatadefinition406.stHEXID = this.pEPIRB_Decode.GetHexID();
            textBox1.AppendText(Environment.NewLine);
            textBox1.AppendText("HEXID: " + this.pEPIRB_Decode.GetHexID());

            textBox1.AppendText(Environment.NewLine);
            MyEPIRBdatadefinition406.stHEXMESSAGE = this.pEPIRB_Decode.GetHexMessage();
            // Kept so that the PDF's BCHCHECK field can use the same result that was shown on
            // screen.
            MyEPIRBdatadefinition406.intBCH_Check = this.pEPIRB_Decode.BCH_Check();
            textBox1.AppendText("HexMessage: " + this.pEPIRB_Decode.GetHexMessage());
            textBox1.AppendText(Environment.NewLine);

            if (MyEPIRBdatadefinition406.stPosition != "")
            {
                textBox1.AppendText(MyEPIRBdatadefinition406.stPosition);
                textBox1.AppendText(Environment.NewLine);
            }
            textBox1.AppendText("Decode: " + MyEPIRBdatadefinition406.stDecodedMessage);
            textBox1.AppendText(Environment.NewLine);

            // Only one identity line is shown: the MMSI first, then the radio call sign, then the
            // ID. The ID is also labelled as an MMSI, with the country code in front.
            if (MyEPIRBdatadefinition406.stMaritimeMMSI != "")
            {
                textBox1.AppendText("Maritime MMSI: " + MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI);
                textBox1.AppendText(Environment.NewLine);
            }
            else if (MyEPIRBdatadefinition406.stMaritimeRCS != "")
            {
                textBox1.AppendText("Maritime RCS: " + MyEPIRBdatadefinition406.stMaritimeRCS);
                textBox1.AppendText(Environment.NewLine);
            }
            else if (MyEPIRBdatadefinition406.stMaritimeID != "")
            {
                textBox1.AppendText("Maritime MMSI: " + MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeID);
                textBox1.AppendText(Environment.NewLine);
            }

            if (MyEPIRBdatadefinition406.stNavigationType != "")
            {
                textBox1.AppendText(MyEPIRBdatadefinition406.stNavigationType);
                textBox1.AppendText(Environment.NewLine);
            }

            textBox1.AppendText(MyEPIRBdatadefinition406.stAUXType);

            textBox1.AppendText(Environment.NewLine);

            // The RLS provider text is printed only when it is longer than 10 characters. The PDF
            // uses the same limit for NATUREOFDISTRESSINDICATION.
            if (MyEPIRBdatadefinition406.stRLSProvider.Length > 10)
            {
                textBox1.AppendText(MyEPIRBdatadefinition406.stRLSProvider);
                textBox1.AppendText(Environment.NewLine);
            }

            this.listBoxOutput.Visible = false;
            textBox1.Visible = true;
            this.groupBoxSaveResult.Visible = true;

            // textBox2 is rewritten, not appended, so it holds only the summary of the last 406
            // MHz record in the range.
            textBox2.Text = "Frequency: " + this.pEPIRB_Decode.GetFrequency() + " MHz";
            textBox2.AppendText(Environment.NewLine);
            textBox2.AppendText("HEXID: " + this.pEPIRB_Decode.GetHexID());
            textBox2.AppendText(Environment.NewLine);
            // Both the MMSI and the ID are concatenated here, so whichever of them holds text
            // fills the line.
            textBox2.AppendText("Transmitted MMSI: " + this.pEPIRB_Decode.GetCountryCode() + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
            textBox2.AppendText(Environment.NewLine);

            // Only one of the call sign, the serial number or the aircraft information is listed,
            // in that order of preference.
            if (MyEPIRBdatadefinition406.stMaritimeRCS.Length > 0)
            {
                textBox2.AppendText("Radio call sign: " + MyEPIRBdatadefinition406.stMaritimeRCS);
                textBox2.AppendText(Environment.NewLine);
            }
            else if (MyEPIRBdatadefinition406.stMaritmeSerial.Length > 0)
            {
                textBox2.AppendText("Serial no: " + MyEPIRBdatadefinition406.stMaritmeSerial + " National Use:" + MyEPIRBdatadefinition406.stSerialNationalUse);
                textBox2.AppendText(Environment.NewLine);
            }
            else if (MyEPIRBdatadefinition406.stAircraftInfo.Length > 0)
            {
                textBox2.AppendText(MyEPIRBdatadefinition406.stAircraftInfo);
                textBox2.AppendText(Environment.NewLine);
            }

            if (MyEPIRBdatadefinition406.stSpecificBeacon.Length > 0)
            {
                textBox2.AppendText("Specific Beacon: " + MyEPIRBdatadefinition406.stSpecificBeacon);
                textBox2.AppendText(Environment.NewLine);
            }

            textBox2.AppendText("User protocol: " + MyEPIRBdatadefinition406.stProtocol);
            textBox2.AppendText(Environment.NewLine);
            textBox2.Visible = true;
        }

        /// <summary>
        /// Fills textBoxEPRIB_Template into textBoxEPIRB_Destination with the 406 MHz fields, then
        /// with those Set_Other_Fields sets, and opens the result.
        /// </summary>
        private void Generate_EPIRB_PDF(BusinessLayer.EPIRB_DataDefinitions MyEPIRBdatadefinition406, Action<AcroFields> Set_Other_Fields)
        {
            // This is the template path. If that file does not exist, nothing is written and no
            // message is shown.
            string stFileIn = textBoxEPRIB_Template.Text;
            // The default report name is the country code plus the identity, then the unit
            // number masked to 4 bits, as in the AIS file name. The unit number is that of the last
            // decoded 406 MHz record, or 0 when none was decoded (the decoder's input is cleared).
            string stFileOut = MyEPIRBdatadefinition406.stCountryCode
                + MyEPIRBdatadefinition406.stMaritimeMMSI
                + MyEPIRBdatadefinition406.stMaritimeID
                + MyEPIRBdatadefinition406.stMaritmeSerial
                + "_"
                + ((this.pEPIRB_Decode.EPIRB_DataDefinitions.stInputString == "") ? 0 : this.pEPIRB_Decode.Get_Unit_No() & 0x0F).ToString()
                + ".pdf";
            // A name the user has already typed (4 or more characters) is kept until another unit
            // is selected. Shorter text is replaced with the default name.
            if (this.textBoxEPRIB_Report.Text.Length < 4)
            {
                this.textBoxEPRIB_Report.Text = stFileOut;
            }

            // Only a destination longer than 4 characters is used. Otherwise stFileOut stays the
            // default name and is written relative to the working directory, even when another
            // name was typed.
            if (textBoxEPIRB_Destination.Text.Length > 4)
            {
                stFileOut = textBoxEPIRB_Destination.Text + "\\" + textBoxEPRIB_Report.Text;
            }

            if (File.Exists(stFileIn))
            {
                try
                {
                    // Opening the output with FileShare.None raises an IOException if another
                    // program holds the file. OpenOrCreate makes an empty file if none exists.
                    FileStream fs = File.Open(stFileOut, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    fs.Close();

                    PdfReader reader = new PdfReader(stFileIn);
                    /* Create an instance of PdfStamper which is used to update document properties on the PDF*/
                    System.IO.FileStream output = new System.IO.FileStream(stFileOut, FileMode.Create);
                    PdfStamper stamper = new PdfStamper(reader, output);
                    AcroFields af = stamper.AcroFields;

                    // The 406 MHz fields are set first and Set_Other_Fields runs after them, so a
                    // field that both set ends with the caller's value.
                    Set_EPIRB_406_Fields(MyEPIRBdatadefinition406, (stName, stValue) => af.SetField(stName, stValue));
                    Set_Other_Fields(af);

                    stamper.FormFlattening = false; // used if you want to make the viewers not able to edit the pdf
                    // The stamper must be closed before the reader and before the file is
                    // opened. Closing it writes the filled PDF but leaves the output stream open,
                    // so that is closed after it.
                    stamper.Close();
                    output.Close();
                    reader.Close();

                    // Opens the finished PDF.
                    Process.Start(stFileOut);
                }


                catch (IOException)
                {
                    // A missing destination folder raises DirectoryNotFoundException, which is an
                    // IOException, so it also ends here. The popup is placed 400 pixels right of
                    // and 200 pixels below the form's corner.
                    if (this.textBoxEPIRB_Destination.Text == "")
                    {
                        int intX = this.Left + 400;
                        int intY = this.Top + 200;
                        new MessageBoxV1(intX, intY, "Destination not specified!", "Zensavio PC Report Error");
                    }
                    else
                    {
                        int intX = this.Left + 400;
                        int intY = this.Top + 200;
                        new MessageBoxV1(intX, intY, "Output File in use or destination text incorrect.", "Zensavio PC Report Error");
                    }

                }
            }
        }

        /// <summary>
        /// Hands each 406 MHz field name of the EPIRB template, with its value, to SetField.
        /// </summary>
        private void Set_EPIRB_406_Fields(BusinessLayer.EPIRB_DataDefinitions MyEPIRBdatadefinition406, Action<string, string> SetField)
        {
            // The transmitted identity is the country code followed by the MMSI and the ID. The
            // call sign fields combine the call sign, the serial number and the aircraft
            // information in the same way.
            SetField("TransmittedMMSI", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
            SetField("MMSINumber", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
            SetField("Country code MMSI no", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
            SetField("TransmittedCallSign", MyEPIRBdatadefinition406.stMaritimeRCS + MyEPIRBdatadefinition406.stMaritmeSerial + MyEPIRBdatadefinition406.stAircraftInfo);
            SetField("HEX code", MyEPIRBdatadefinition406.stHEXID);

            // The "-2" names appear to be a second copy of the fields in the template, and they
            // receive the same values.
            SetField("TransmittedMMSI-2", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
            SetField("MMSINumber-2", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
            SetField("Country code MMSI no-2", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
            SetField("TransmittedCallSign-2", MyEPIRBdatadefinition406.stMaritimeRCS + MyEPIRBdatadefinition406.stMaritmeSerial + MyEPIRBdatadefinition406.stAircraftInfo);
            // An AIS MMSI whose text is longer than 8 characters, such as the nine digits
            // 123456789, is written in front of the HEX ID as "123456789 / " plus the HEX ID.
            if (MyEPIRBdatadefinition406.AIS_MMSI_Number.ToString().Length > 8)
            {
                SetField("HEX code-2", MyEPIRBdatadefinition406.AIS_MMSI_Number.ToString() + " / " + MyEPIRBdatadefinition406.stHEXID);
            }
            else
            {
                SetField("HEX code-2", MyEPIRBdatadefinition406.stHEXID);
            }

            SetField("Frequency measured kHz-2", MyEPIRBdatadefinition406.st406MHzFrq + " kHz");
            SetField("Frequency measured kHz", MyEPIRBdatadefinition406.st406MHzFrq + " kHz");

            // The test box serial number and calibration text come from the labels that
            // buttonGetData_Click fills.
            SetField("TestBoxID", "Measurement made by " + lblTestBoxSerial.Text + ". " + labelCalibrateDue.Text);
            SetField("Zensavio MK II GMDSS Testbox", lblTestBoxSerial.Text + ". " + labelCalibrateDue.Text);

            SetField("MMSIMaritime user protocol", MyEPIRBdatadefinition406.stMaritimeMMSI);
            SetField("Call signMaritime user protocol", MyEPIRBdatadefinition406.stMaritimeRCS);
            SetField("SerializedMaritime user protocol", MyEPIRBdatadefinition406.stMaritimeID);
            SetField("Inmarsat EMaritime user protocol", MyEPIRBdatadefinition406.stMaritmeInmarsat);

            // The method is chosen in the order MMSI, call sign, serial, and each needs more than
            // one character. If none qualifies, the dropdown keeps the template's value.
            if (MyEPIRBdatadefinition406.stMaritimeMMSI.Length > 1)
            {
                SetField("DropdownEPIRBMethod", "MMSI nr");
            }
            else if (MyEPIRBdatadefinition406.stMaritimeRCS.Length > 1)
            {
                SetField("DropdownEPIRBMethod", "Call sign");
            }
            else if (MyEPIRBdatadefinition406.stMaritimeID.Length > 1)
            {
                SetField("DropdownEPIRBMethod", "Serial protocol");
            }

            // ToShortDateString formats the date in the current culture.
            SetField("Date of test", MyEPIRBdatadefinition406.TestTime.ToShortDateString());
            SetField("EPFREQ", MyEPIRBdatadefinition406.st406band);

            // RLS is marked "Yes" only for this exact protocol text. Anything else gives "N/A".
            if (MyEPIRBdatadefinition406.stRLSFunction == "RLS Location Protocol")
            {
                SetField("DropdownRLSEnable", "Yes");
            }
            else
            {
                SetField("DropdownRLSEnable", "N/A");
            }

            // A decoded 121.5 MHz frequency always has at least seven characters, six digits and a
            // comma. Without such a record these fields keep the template's values.
            if ((MyEPIRBdatadefinition406.st121MHzFrq.Length > 6))
            {
                SetField("Fre121-Y-Check", "Yes");
                SetField("Fre121-Y", "X");
                SetField("Fre121-Y-2", "X");
                SetField("Frequency121MHz", MyEPIRBdatadefinition406.st121MHzFrq + " kHz");
                SetField("Frequency121MHz-2", MyEPIRBdatadefinition406.st121MHzFrq + " kHz");
            }

            SetField("FREQUENCY", MyEPIRBdatadefinition406.st406MHzFrq + " kHz");
            SetField("LEVEL", MyEPIRBdatadefinition406.st406MHzLevel);
            // Only the result 1 counts as passed.
            if (MyEPIRBdatadefinition406.intBCH_Check == 1)
            {
                SetField("BCHCHECK", "BCH code check ok");
            }
            else
            {
                SetField("BCHCHECK", "BCH code check failed");
            }

            SetField("MESSAGEFORMAT", MyEPIRBdatadefinition406.stMessageFormat);
            SetField("MESSAGEPROTOCOL", MyEPIRBdatadefinition406.stProtocol);
            SetField("MESSAGEPROTOCOL-2", MyEPIRBdatadefinition406.stProtocol);
            SetField("COUNTRYCODE", MyEPIRBdatadefinition406.stCountryCode);
            SetField("HEXMESSAGE", MyEPIRBdatadefinition406.stHEXMESSAGE);
            SetField("HEXID", MyEPIRBdatadefinition406.stHEXID);
            SetField("DECODED", MyEPIRBdatadefinition406.stDecodedMessage);

            SetField("NAVIGATIONTYPE", MyEPIRBdatadefinition406.stNavigationType);
            SetField("DECODED", MyEPIRBdatadefinition406.stDecodedMessage);

            // A short RLS provider text falls back to the nature of distress indication.
            if (MyEPIRBdatadefinition406.stRLSProvider.Length > 10)
            {
                SetField("NATUREOFDISTRESSINDICATION", MyEPIRBdatadefinition406.stRLSProvider);
            }
            else
            {
                SetField("NATUREOFDISTRESSINDICATION", MyEPIRBdatadefinition406.stGetNatureOfDistressIndication);
            }
            SetField("POSITION", MyEPIRBdatadefinition406.stPosition);
            SetField("AUXDEVICE", MyEPIRBdatadefinition406.stAUXType);
            // The time comes before the date, and both are formatted in the current culture.
            SetField("TIMESTAMP", MyEPIRBdatadefinition406.TestTime.ToLongTimeString() + " " + MyEPIRBdatadefinition406.TestTime.ToShortDateString());
        }
    }
}
