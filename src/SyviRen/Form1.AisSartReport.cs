/*
 * Builds a text test report for the beacon unit chosen in listBoxUnitGroup by merging its decoded
 * AIS records into one summary. The selected group's start number and the next group's start
 * number, both read from listBoxUnitGroup_Index, bound the rows of listBoxRecords that are read.
 * Each row starting with "35" or "36" is decoded by pAIS_Decode and folded into a fresh
 * AisDataDefinition. The merged values are written to textBox1, and a file name built from the
 * MMSI and unit number goes to textBoxFileName. When the MMSI starts with "974" and a following
 * range exists, the first row of that range is decoded by pEPIRB_Decode, stored in the EPIRB data
 * definitions together with the AIS values, and shown in textBox1 and textBox2.
 */
using System;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns nothing; its results are left in textBox1, textBox2, textBoxFileName, the
        /// visibility of the result controls and the EPIRB data definitions obtained from
        /// pEPIRB_Decode. It moves the selections of listBoxRecords and listBoxUnitGroup_Index
        /// while reading rows, so the caller should not expect those selections to stay where they
        /// were.
        /// </summary>
        private void Generate_AIS_SART_Report()
        {
            // Get the AIS data definition;
            BusinessLayer.AisDataDefinition pAisData = pAIS_Decode.Aisdatadefinition;
            // New data definition;
            BusinessLayer.AisDataDefinition pNewAisData = new BusinessLayer.AisDataDefinition();
            // AIS decode function object;
            BusinessLayer.AISDecodeFunctions pAISDecFct = new BusinessLayer.AISDecodeFunctions();
            // Clear AIS datadefinition;
            pNewAisData.Clear_All_Info();
            // Get the EPIRB datadefinitions;
            BusinessLayer.EPIRB_DataDefinitions pEPIRB_Data = pEPIRB_Decode.EPIRB_DataDefinitions;
            // Clear EPIRB datadefinitions;
            pEPIRB_Data.Clear_All_Info();
            // Clear the ListBoxOutput;
            listBoxOutput.Items.Clear();
            // All result controls are hidden first and made visible only once a report has been
            // written, so when no unit is selected they simply stay hidden.
            listBoxOutput.Visible = false;
            textBox1.Visible = false;
            groupBoxSaveResult.Visible = false;

            // Check that a unit is selected;
            if ((listBoxUnitGroup.SelectedIndex > -1) && (listBoxUnitGroup_Index.Items.Count >= listBoxUnitGroup.SelectedIndex))
            {
                // Set the connection between listBoxUnitGroup and listBoxUnitGroup_Index;
                listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup.SelectedIndex;

                // The index list stores record start numbers as text; an entry that is not a
                // number makes int.Parse throw FormatException.
                int intDatStartNo = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString());
                int intDatNextStartNo = 0;
                // The range ends at the start of the next group, or at the total record count for
                // the last group. Example: index entries "40" and "57" for groups 2 and 3;
                // choosing group 2 reads records 40 to 56, while choosing the last group reads
                // through to the final record.
                if (listBoxUnitGroup_Index.SelectedIndex < (listBoxUnitGroup_Index.Items.Count - 1))
                {
                    // Selecting the next index row is only a way to read its value through
                    // SelectedItem; the EPIRB branch below sets the selection back to the chosen
                    // unit.
                    listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup_Index.SelectedIndex + 1;
                    intDatNextStartNo = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString());
                }
                else
                    intDatNextStartNo = listBoxRecords.Items.Count;

                // Now decode the AIS data;
                for (int iDat = intDatStartNo; iDat < intDatNextStartNo; iDat++)
                {
                    // Each record is reached by selecting it, so the visible selection in
                    // listBoxRecords walks through the range; every record needs at least two
                    // characters or Substring throws.
                    listBoxRecords.SelectedIndex = iDat;
                    // Only process AIS data in this loop;
                    if ((listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "35") || (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "36"))
                    {
                        // Decode AIS data;
                        pAIS_Decode.Decode_AIS_String(listBoxRecords.SelectedItem.ToString());
                        // A start time whose year is 1, the DateTime default, counts as unset, so
                        // the first decoded AIS record of the range supplies the test start time
                        // even if it then fails the test-bit check below; later records do not
                        // change it.
                        if (pNewAisData.StartTestTime.Year.ToString() == "1")
                            pNewAisData.StartTestTime = pAisData.AISMsg_TestTime;
                        int intUnitNo = pAisData.AIS_Unit_No;
                        // Check for valid test data;
                        if ((intUnitNo & 0x80) == 0x80) // Make sure that data is from a test transmission;
                        {
                            // Only the low five bits are kept, e.g. a raw value of 0x93 (147)
                            // becomes 0x13 = 19; the file name later masks this again to four
                            // bits.
                            intUnitNo = intUnitNo & 0x1F;
                            pNewAisData.AIS_Unit_No = intUnitNo; // fill in unit number;
                            // Position reports of types 1, 2 and 3 overwrite every navigation
                            // field, so the last such record in the range wins, and each one
                            // counts as one received package.
                            if ((pAisData.AIS_Msg_Type == 1) || (pAisData.AIS_Msg_Type == 2) || (pAisData.AIS_Msg_Type == 3))
                            {
                                pNewAisData.AIS_Msg_Type = pAisData.AIS_Msg_Type; // fill inn Type 1,2 & 3 data;
                                pNewAisData.iNavigationalStatus = pAisData.iNavigationalStatus;
                                pNewAisData.AIS_MMSI_Number = pAisData.AIS_MMSI_Number;
                                pNewAisData.RateOfTurn = pAisData.RateOfTurn;
                                pNewAisData.SpeedOverGround = pAisData.SpeedOverGround;
                                pNewAisData.PositionalAccuracy = pAisData.PositionalAccuracy;
                                pNewAisData.PositionLongitude = pAisData.PositionLongitude;
                                pNewAisData.PositionLatitude = pAisData.PositionLatitude;
                                pNewAisData.CourseOverGround = pAisData.CourseOverGround;
                                pNewAisData.TrueHeading = pAisData.TrueHeading;
                                pNewAisData.TimeStamp = pAisData.TimeStamp;
                                pNewAisData.SpecialManoeuvreindicator = pAisData.SpecialManoeuvreindicator;
                                pNewAisData.RAIM_flag = pAisData.RAIM_flag;
                                pNewAisData.CommunicationState = pAisData.CommunicationState;
                                pNewAisData.intAIS_SART_MsgCount = pNewAisData.intAIS_SART_MsgCount + 1;
                            }
                            else if (pAisData.AIS_Msg_Type == 12)
                            {
                                // Type 12 contributes only its MMSI, text and destination, and is
                                // not counted towards the package total.
                                pNewAisData.AIS_Msg_Type = pAisData.AIS_Msg_Type;
                                pNewAisData.AIS_MMSI_Number = pAisData.AIS_MMSI_Number;
                                pNewAisData.Message_12_Text = pAisData.Message_12_Text;
                                pNewAisData.DestinationID = pAisData.DestinationID;
                            }
                            else if (pAisData.AIS_Msg_Type == 14)
                            {
                                pNewAisData.AIS_Msg_Type = pAisData.AIS_Msg_Type;
                                pNewAisData.AIS_MMSI_Number = pAisData.AIS_MMSI_Number;
                                // Stored type 14 text that is longer than 25 characters and
                                // contains "EPIRB" is dropped first; stored text still containing
                                // "EPIRB" then gets the new text appended after " / ", and
                                // anything else is replaced. Example: stored "EPIRB TEST" plus new
                                // "ACTIVE" gives "EPIRB TEST / ACTIVE" (19 characters), which the
                                // next message extends again; once the joined text passes 25
                                // characters, the following message replaces it.
                                if ((pNewAisData.Message_14_Text.Length > 25) && (pNewAisData.Message_14_Text.Contains("EPIRB")))
                                    pNewAisData.Message_14_Text = "";
                                if (pNewAisData.Message_14_Text.Contains("EPIRB"))
                                    pNewAisData.Message_14_Text = pNewAisData.Message_14_Text + " / " + pAisData.Message_14_Text;
                                else
                                    pNewAisData.Message_14_Text = pAisData.Message_14_Text;
                                pNewAisData.intAIS_SART_MsgCount = pNewAisData.intAIS_SART_MsgCount + 1;
                            }
                            // Each record updates one receiver channel only: channel 1 when it
                            // reports a non-zero AIS1 frequency, otherwise channel 2, so a record
                            // with both frequencies at zero writes zeros into channel 2.
                            if (pAisData.AIS1_Frequency > 0)
                            {
                                pNewAisData.AIS1_Frequency = pAisData.AIS1_Frequency;
                                pNewAisData.AIS1_Level = pAisData.AIS1_Level;
                            }
                            else
                            {
                                pNewAisData.AIS2_Frequency = pAisData.AIS2_Frequency;
                                pNewAisData.AIS2_Level = pAisData.AIS2_Level;
                            }
                            // Capping keeps the report from going past "8 of 8"; ten position
                            // reports in the range still display 8.
                            if (pNewAisData.intAIS_SART_MsgCount > 8)
                                pNewAisData.intAIS_SART_MsgCount = 8; // 3 bit code and 8 = 3 bits
                        }
                    }
                }
                // Prepare display;
                listBoxOutput.Items.Clear();
                // The file name uses only the low four bits of the unit number: MMSI 970123456
                // with unit 19 gives "970123456_3.pdf".
                string stDestHexFile = pNewAisData.AIS_MMSI_Number.ToString() + "_" + (pNewAisData.AIS_Unit_No & 0x0f).ToString() + ".pdf";
                textBoxFileName.Text = stDestHexFile;

                // Fill in the AIS info;
                if (pNewAisData.AIS_MMSI_Number >= 974000000)
                    textBox1.AppendText("EPIRB-AIS beacon Unit # " + pNewAisData.AIS_Unit_No.ToString() + "  Date/Time: " + pNewAisData.StartTestTime);
                else if (pNewAisData.AIS_MMSI_Number >= 972000000)
                    textBox1.AppendText("MOB-AIS beacon Unit # " + pNewAisData.AIS_Unit_No.ToString() + "  Date/Time: " + pNewAisData.StartTestTime);
                else if (pNewAisData.AIS_MMSI_Number >= 970000000)
                    textBox1.AppendText("AIS SART beacon Unit # " + pNewAisData.AIS_Unit_No.ToString() + "  Date/Time: " + pNewAisData.StartTestTime);

                // The beacon block with MMSI, position and accuracy is written only for MMSIs from
                // 970000000 upward.
                if (pNewAisData.AIS_MMSI_Number >= 970000000)
                {
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText("Beacon MMSI: " + pNewAisData.AIS_MMSI_Number.ToString());
                    textBox1.AppendText(Environment.NewLine);
                    // Latitude and longitude both zero is treated as no position; the accuracy
                    // value is appended in either case.
                    if ((pNewAisData.PositionLatitude == 0) && (pNewAisData.PositionLongitude == 0))
                        textBox1.AppendText("Beacon position: NA ");
                    else
                        textBox1.AppendText("Beacon position: " + pAIS_Decode.Calculate_Latitude(pNewAisData.PositionLatitude) + "  " +
                        pAIS_Decode.Calculate_Longitude(pNewAisData.PositionLongitude));
                    textBox1.AppendText(" Accuracy: " + pNewAisData.PositionalAccuracy);
                    textBox1.AppendText(Environment.NewLine);

                    if (pNewAisData.AIS_MMSI_Number.ToString().Length > 8) // Only SAR beacons;
                    {
                        // The status wording is picked by the first three digits of the MMSI; a
                        // status other than the SART test and active values adds no status line
                        // here.
                        if (pNewAisData.iNavigationalStatus == (int)BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_TEST) // test mode;
                        {
                            if (pNewAisData.AIS_MMSI_Number.ToString().Substring(0, 3) == "970")
                                textBox1.AppendText("Navigal status: AIS-SART under test");
                            else if (pNewAisData.AIS_MMSI_Number.ToString().Substring(0, 3) == "972")
                                textBox1.AppendText("Navigal status: MOB-AIS under test");
                            else if (pNewAisData.AIS_MMSI_Number.ToString().Substring(0, 3) == "974")
                                textBox1.AppendText("Navigal status: EPIRB-AIS under test");
                        }
                        else if (pNewAisData.iNavigationalStatus == (int)BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE) // active;
                        {
                            if (pNewAisData.AIS_MMSI_Number.ToString().Substring(0, 3) == "970")
                                textBox1.AppendText("Navigal status: AIS-SART active");
                            else if (pNewAisData.AIS_MMSI_Number.ToString().Substring(0, 3) == "972")
                                textBox1.AppendText("Navigal status: MOB-AIS active");
                            else if (pNewAisData.AIS_MMSI_Number.ToString().Substring(0, 3) == "974")
                                textBox1.AppendText("Navigal status: EPIRB-AIS active");
                        }
                    }
                }
                else
                    textBox1.AppendText("Navigal status: " + pAIS_Decode.NavigationalStatusText(pNewAisData.iNavigationalStatus));

                textBox1.AppendText(Environment.NewLine);
                // COG, SOG, ROT and time stamp come only from type 1 to 3 reports, so if the range
                // held none they show the values left by Clear_All_Info, passed through the
                // conversion helpers.
                textBox1.AppendText("Cource over ground (COG): " + pAISDecFct.COGConversion(pNewAisData.CourseOverGround));
                textBox1.AppendText(Environment.NewLine);
                textBox1.AppendText("Speed over ground (SOG): " + pAISDecFct.SOGConversion(pNewAisData.SpeedOverGround));
                textBox1.AppendText(Environment.NewLine);
                textBox1.AppendText("Rate of turn (ROT): " + pAISDecFct.ROTConversion(pNewAisData.RateOfTurn));
                textBox1.AppendText(Environment.NewLine);
                textBox1.AppendText("Time stamp: " + pAIS_Decode.TimeToText(pNewAisData.TimeStamp));
                textBox1.AppendText(Environment.NewLine);
                // Only type 14 text appears in the report; the line break after it is written even
                // when there is no text.
                if (pNewAisData.Message_14_Text.Length > 0)
                    textBox1.AppendText("AIS Message: " + pNewAisData.Message_14_Text);
                textBox1.AppendText(Environment.NewLine);
                textBox1.AppendText("RF AIS 1: " + pAISDecFct.Freq_To_Text(pNewAisData.AIS1_Frequency));
                // Signal levels are shown only when checkBoxDebugInfo is ticked, while both
                // frequencies are always shown.
                if (checkBoxDebugInfo.Checked == true)
                    textBox1.AppendText("  Level: " + pNewAisData.AIS1_Level.ToString());
                textBox1.AppendText(Environment.NewLine);
                textBox1.AppendText("RF AIS 2: " + pAISDecFct.Freq_To_Text(pNewAisData.AIS2_Frequency));
                if (checkBoxDebugInfo.Checked == true)
                    textBox1.AppendText("  Level: " + pNewAisData.AIS2_Level.ToString());
                // EPIRB-AIS units report a plain package count; all others report it against the
                // cap of 8, e.g. "5 of 8 packages."
                textBox1.AppendText(Environment.NewLine);
                // The MMSI stays 0 when no AIS record of the unit was accepted.
                if (pNewAisData.AIS_MMSI_Number.ToString().StartsWith("974"))
                    textBox1.AppendText("AIS message received: " + pNewAisData.intAIS_SART_MsgCount + " packages.");
                else
                    textBox1.AppendText("AIS message received: " + pNewAisData.intAIS_SART_MsgCount + " of 8 packages.");
                textBox1.AppendText(Environment.NewLine);
                // The AIS part of the report is made visible now, before any EPIRB lines are
                // added.
                textBox1.Visible = true;
                groupBoxSaveResult.Visible = true;

                // Here on an EPIRB_AIS beacon; Should decode the EPIRB packet also; the last unit
                // in the list has no next range to read it from.
                if (pNewAisData.AIS_MMSI_Number.ToString().StartsWith("974") && (intDatNextStartNo < listBoxRecords.Items.Count))
                {
                    // The record examined is the first one of the next group, not one of this
                    // unit's own records; iEndDat is one past it, so the loop below handles
                    // exactly that single record.
                    textBox1.AppendText(Environment.NewLine);
                    // Find EPIRB packet number; 31 ored 32;
                    int iStartDat = intDatNextStartNo;
                    int iEndDat = intDatNextStartNo + 1;
                    // The merged AIS values are copied into the EPIRB data so it holds the AIS
                    // position, channels, status and message text alongside the EPIRB fields set
                    // below.
                    pEPIRB_Data.AISMsg_TestTime = pNewAisData.StartTestTime;
                    pEPIRB_Data.AIS1_Frequency = pNewAisData.AIS1_Frequency;
                    pEPIRB_Data.AIS2_Frequency = pNewAisData.AIS2_Frequency;
                    pEPIRB_Data.iNavigationalStatus = pNewAisData.iNavigationalStatus;
                    pEPIRB_Data.AIS_MMSI_Number = pNewAisData.AIS_MMSI_Number;
                    pEPIRB_Data.RateOfTurn = pNewAisData.RateOfTurn;
                    pEPIRB_Data.SpeedOverGround = pNewAisData.SpeedOverGround;
                    pEPIRB_Data.PositionalAccuracy = pNewAisData.PositionalAccuracy;
                    pEPIRB_Data.PositionLongitude = pNewAisData.PositionLongitude;
                    pEPIRB_Data.PositionLatitude = pNewAisData.PositionLatitude;
                    pEPIRB_Data.CourseOverGround = pNewAisData.CourseOverGround;
                    pEPIRB_Data.TimeStamp = pNewAisData.TimeStamp;
                    pEPIRB_Data.SpecialManoeuvreindicator = pNewAisData.SpecialManoeuvreindicator;
                    pEPIRB_Data.intAIS_SART_MsgCount = pNewAisData.intAIS_SART_MsgCount;
                    pEPIRB_Data.Message_14_Text = pNewAisData.Message_14_Text;
                    // The EPIRB report group stays hidden unless a 406 MHz record is decoded
                    // below.
                    groupBoxEPIRB_Report.Visible = false;
                    // Set the connection between listBoxUnitGroup and listBoxUnitGroup_Index;
                    listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup.SelectedIndex;
                    // Now decode EPIRB messages; the first one starts the next range.
                    pEPIRB_Decode.InputEPIRBdata(listBoxRecords.Items[iStartDat].ToString());
                    // This first decode provides the test time and unit number; nothing further is
                    // shown unless that unit, masked to four bits, equals the AIS unit number.
                    // Example: EPIRB unit 0x15 masks to 5 and matches AIS unit 5, while an AIS
                    // unit above 15 can never match.
                    pEPIRB_Data.TestTime = pEPIRB_Decode.Get_Test_time();
                    if (pNewAisData.AIS_Unit_No.ToString() == (pEPIRB_Decode.Get_Unit_No() & 0x0f).ToString())
                    {
                        // The heading is added by rebuilding textBox1.Text, and the next text
                        // written, either the 121.5 MHz header or the 406 frequency, continues on
                        // the same line.
                        textBox1.Text = textBox1.Text + "EPIRB 406 - ";
                        // textBox2 stays hidden unless the 406 MHz summary is filled in below.
                        textBox2.Visible = false; // Clear EPIRB 406;
                        for (int i = iStartDat; i < iEndDat; i++)
                        {
                            listBoxRecords.SelectedIndex = i;
                            // Any record prefix other than "31" or "32" is treated as a 406 MHz
                            // beacon record.
                            if ((listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "31") ||
                                (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "32")) // 121.5 MHz info;
                            {
                                pEPIRB_Data.st121MHzFrq = "";
                                // Six hex digits are read from the odd positions 17 to 27, each
                                // written as its decimal value, with a comma after the third.
                                // Example: characters "1","2","1","5","0","0" at those positions
                                // give "121,500"; a digit from A to F adds two characters instead
                                // of one.
                                for (int j = 17; j < 28; j = j + 2)
                                {
                                    pEPIRB_Data.st121MHzFrq = pEPIRB_Data.st121MHzFrq +
                                    int.Parse(listBoxRecords.SelectedItem.ToString().Substring(j, 1), System.Globalization.NumberStyles.HexNumber).ToString();
                                    if ((j == 21) || (j == 28))
                                        pEPIRB_Data.st121MHzFrq = pEPIRB_Data.st121MHzFrq + ",";
                                }
                                // The level is four hex characters starting at position 35, e.g.
                                // "01F4" gives "500"; a record shorter than 39 characters makes
                                // Substring throw.
                                pEPIRB_Data.st121MHzLevel = int.Parse(listBoxRecords.SelectedItem.ToString().Substring(2 + 33, 4), System.Globalization.NumberStyles.HexNumber).ToString();
                                pEPIRB_Data.stHeader = "EPRIB 121.5 MHz  RF: " + pEPIRB_Data.st121MHzFrq + " kHz  Level: " + pEPIRB_Data.st121MHzLevel;

                                textBox1.AppendText(pEPIRB_Data.stHeader);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText(Environment.NewLine);
                                listBoxOutput.Visible = false;
                                textBox1.Visible = true;
                                groupBoxSaveResult.Visible = true;
                            }
                            else // pEPIRB_AIS beacon info;
                            {
                                // The record is decoded again as a 406 MHz message, and the
                                // getters below read their values from this decode.
                                pEPIRB_Decode.InputEPIRBdata(listBoxRecords.SelectedItem.ToString());
                                groupBoxEPIRB_Report.Visible = true;
                                // Each decoded value is both stored in pEPIRB_Data and written to
                                // textBox1.
                                pEPIRB_Data.st406MHzFrq = pEPIRB_Decode.GetFrequency();
                                pEPIRB_Data.st406MHzLevel = pEPIRB_Decode.GetLevel().ToString();
                                textBox1.Text = textBox1.Text + "Frequency: " + pEPIRB_Decode.GetFrequency() +
                                " MHz  Level: " + pEPIRB_Decode.GetLevel();
                                textBox1.AppendText(Environment.NewLine);
                                pEPIRB_Data.st406band = pEPIRB_Decode.GetFrequencyBandString();
                                pEPIRB_Data.stCountryCode = pEPIRB_Decode.GetCountryCode();
                                textBox1.AppendText("Country code: " + pEPIRB_Decode.GetCountryCode());
                                textBox1.AppendText(Environment.NewLine);
                                pEPIRB_Data.stProtocol = pEPIRB_Decode.GetProtocol();
                                textBox1.AppendText("Protocol: " + pEPIRB_Decode.GetProtocol());
                                textBox1.AppendText(Environment.NewLine);
                                pEPIRB_Data.stMessageFormat = pEPIRB_Decode.GetMessageFormat();
                                textBox1.AppendText("Message: " + pEPIRB_Decode.GetMessageFormat());
                                // The second BCH check runs only when iFormat is 1; otherwise
                                // intBCH2_Check keeps its earlier value, and the debug line below
                                // prints nothing unless that value is 1 or 0.
                                if (pEPIRB_Data.iFormat == 1) // Long messages spes.;
                                    pEPIRB_Data.intBCH2_Check = pEPIRB_Decode.BCH2_Check();
                                textBox1.AppendText(Environment.NewLine);
                                if (pEPIRB_Decode.BCH_Check() == 1)
                                    textBox1.AppendText("BCH code check OK.");
                                else
                                    textBox1.AppendText("BCH code check failed.");
                                if (checkBoxDebugInfo.Checked == true)
                                {
                                    if (pEPIRB_Data.intBCH2_Check == 1)
                                        textBox1.AppendText("  BCH code2 check OK.");
                                    else if (pEPIRB_Data.intBCH2_Check == 0)
                                        textBox1.AppendText("  BCH code2 check Failed.");
                                }
                                pEPIRB_Data.stHEXID = pEPIRB_Decode.GetHexID();
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("HEXID: " + pEPIRB_Decode.GetHexID());
                                textBox1.AppendText(Environment.NewLine);
                                pEPIRB_Data.stHEXMESSAGE = pEPIRB_Decode.GetHexMessage();
                                pEPIRB_Data.intBCH_Check = pEPIRB_Decode.BCH_Check();
                                textBox1.AppendText("HexMessage: " + pEPIRB_Decode.GetHexMessage());
                                textBox1.AppendText(Environment.NewLine);
                                // Position, decoded text, identity, navigation, AUX and RLS fields
                                // are read from pEPIRB_Data and are not set in this method.
                                if (pEPIRB_Data.stPosition != "")
                                {
                                    textBox1.AppendText(pEPIRB_Data.stPosition);
                                    textBox1.AppendText(Environment.NewLine);
                                }
                                textBox1.AppendText("Decode: " + pEPIRB_Data.stDecodedMessage);
                                textBox1.AppendText(Environment.NewLine);
                                // Only one maritime identity is shown, in the order MMSI, radio
                                // call sign, then ID; the MMSI and ID lines are prefixed with the
                                // country code.
                                if (pEPIRB_Data.stMaritimeMMSI != "")
                                {
                                    textBox1.AppendText("Maritime MMSI: " + pEPIRB_Data.stCountryCode + pEPIRB_Data.stMaritimeMMSI);
                                    textBox1.AppendText(Environment.NewLine);
                                }
                                else if (pEPIRB_Data.stMaritimeRCS != "")
                                {
                                    textBox1.AppendText("Maritime RCS: " + pEPIRB_Data.stMaritimeRCS);
                                    textBox1.AppendText(Environment.NewLine);
                                }
                                else if (pEPIRB_Data.stMaritimeID != "")
                                {
                                    textBox1.AppendText("Maritime MMSI: " + pEPIRB_Data.stCountryCode + pEPIRB_Data.stMaritimeID);
                                    textBox1.AppendText(Environment.NewLine);
                                }
                                if (pEPIRB_Data.stNavigationType != "")
                                {
                                    textBox1.AppendText(pEPIRB_Data.stNavigationType);
                                    textBox1.AppendText(Environment.NewLine);
                                }
                                textBox1.AppendText(pEPIRB_Data.stAUXType);
                                textBox1.AppendText(Environment.NewLine);
                                // The RLS provider line appears only when it is longer than 10
                                // characters, while stAUXType is always written, even when empty.
                                if (pEPIRB_Data.stRLSProvider.Length > 10)
                                {
                                    textBox1.AppendText(pEPIRB_Data.stRLSProvider);
                                    textBox1.AppendText(Environment.NewLine);
                                }
                                //* Clear top box;
                                listBoxOutput.Visible = false;
                                textBox1.Visible = true;
                                groupBoxSaveResult.Visible = true;

                                // AIS_old_frame_stuff;
                                textBox2.Text = "Frequency: " + pEPIRB_Decode.GetFrequency() + " MHz";
                                textBox2.AppendText(Environment.NewLine);
                                textBox2.AppendText("HEXID: " + pEPIRB_Decode.GetHexID());
                                textBox2.AppendText(Environment.NewLine);
                                // Country code, MMSI and ID are concatenated with no separator, so
                                // empty parts simply drop out.
                                textBox2.AppendText("Transmitted MMSI: " + pEPIRB_Decode.GetCountryCode() +
                                pEPIRB_Data.stMaritimeMMSI + pEPIRB_Data.stMaritimeID);
                                textBox2.AppendText(Environment.NewLine);
                                // As in textBox1, only the first non-empty of call sign, serial
                                // number and aircraft info is shown.
                                if (pEPIRB_Data.stMaritimeRCS.Length > 0)
                                {
                                    textBox2.AppendText("Radio call sign: " + pEPIRB_Data.stMaritimeRCS);
                                    textBox2.AppendText(Environment.NewLine);
                                }
                                else if (pEPIRB_Data.stMaritmeSerial.Length > 0)
                                {
                                    textBox2.AppendText("Serial no: " + pEPIRB_Data.stMaritmeSerial + " National Use:" + pEPIRB_Data.stSerialNationalUse);
                                    textBox2.AppendText(Environment.NewLine);
                                }
                                else if (pEPIRB_Data.stAircraftInfo.Length > 0)
                                {
                                    textBox2.AppendText(pEPIRB_Data.stAircraftInfo);
                                    textBox2.AppendText(Environment.NewLine);
                                }
                                if (pEPIRB_Data.stSpecificBeacon.Length > 0)
                                {
                                    textBox2.AppendText("Specific Beacon: " + pEPIRB_Data.stSpecificBeacon);
                                    textBox2.AppendText(Environment.NewLine);
                                }
                                textBox2.AppendText("User protocol: " + pEPIRB_Data.stProtocol);
                                textBox2.AppendText(Environment.NewLine);
                                textBox2.Visible = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
