/*
 * Builds a test report for one selected unit group of recorded beacon records. The group's AIS
 * records are decoded and folded into one accumulated AIS fix, which is written as text to
 * textBox1 and also names the output PDF. For an MMSI starting with 974, the AIS values are copied
 * into the EPIRB definition, and the records after the group are scanned for 121.5 MHz and 406 MHz
 * measurements of the same unit; each match is shown through its own report method. With
 * ReportType 1, the EPIRB definition is then passed to Generate_EPIRB_PDF with a callback that
 * fills the PDF form fields. The method moves the selection of listBoxRecords and
 * listBoxUnitGroup_Index as it walks the records.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using Microsoft.Win32.SafeHandles;

using System.Runtime.InteropServices;
using System.Globalization;

using iTextSharp.text.pdf;

namespace SyviRen
{
public partial class Form1 : Form
    {
        /// <summary>
        /// ReportType 1 also produces the PDF, and any other value stops after the on-screen
        /// reports. The PDF step sits outside the unit-group block, so it runs even when no group
        /// is selected and then fills the form from the data left by Clear_All_Info.
        /// </summary>
        private void Generate_EPIRB_AIS_Report(int ReportType)
        {
            // Read after each Decode_AIS_String call as the most recently decoded AIS record; it
            // is never accumulated itself.
            BusinessLayer.AisDataDefinition MyAisdatadefinition = pAIS_Decode.Aisdatadefinition;
            // Accumulator for the whole group: each accepted record overwrites or extends its
            // fields, so after the loop it holds the last value seen for each field plus a capped
            // package count.
            BusinessLayer.AisDataDefinition AISFix_DataDefinitions = new BusinessLayer.AisDataDefinition();
            BusinessLayer.AISDecodeFunctions MyAISDecodeFunctions = new BusinessLayer.AISDecodeFunctions();

            AISFix_DataDefinitions.Clear_All_Info();
            // Both variables are read from the same decoder property; the AIS values copied in the
            // 974 branch and the 406 MHz values go through them.
            BusinessLayer.EPIRB_DataDefinitions MyEPIRBdatadefinition = this.pEPIRB_Decode.EPIRB_DataDefinitions;
            BusinessLayer.EPIRB_DataDefinitions MyEPIRBdatadefinition406 = this.pEPIRB_Decode.EPIRB_DataDefinitions;
            MyEPIRBdatadefinition.Clear_All_Info();

            // The output controls stay hidden until a report has been built, so a run with no
            // selected group leaves them hidden.
            listBoxOutput.Items.Clear();
            listBoxOutput.Visible = false;
            textBox1.Visible = false;
            groupBoxSaveResult.Visible = false;

            if (listBoxUnitGroup.SelectedIndex > -1)
            {
                // listBoxUnitGroup_Index is expected to run in step with listBoxUnitGroup, one
                // start index per group, and this check guards the selection copied below.
                if (listBoxUnitGroup_Index.Items.Count >= listBoxUnitGroup.SelectedIndex)
                {
                    listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup.SelectedIndex;

                    // Start record index of the group; the entry must parse as an integer, or
                    // int.Parse throws FormatException.
                    int intForLoopBegin = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString(), NumberStyles.Integer);
                    int intForLoopEnd = 0;

                    // The group spans [begin, end), where end is the next group's start index, and
                    // the last group runs to the end of listBoxRecords. Example: index entries 0,
                    // 12 and 30 with 45 records give group 1 records 12 to 29 and group 2 records
                    // 30 to 44.
                    if (listBoxUnitGroup_Index.SelectedIndex < (listBoxUnitGroup_Index.Items.Count - 1))
                    {
                        // Moves the index selection forward to read the next start; it is set back
                        // to the selected group only in the 974 branch.
                        listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup_Index.SelectedIndex + 1;
                        intForLoopEnd = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString(), NumberStyles.Integer);
                    }
                    else
                    {
                        intForLoopEnd = listBoxRecords.Items.Count;
                    }

                    for (int i = intForLoopBegin; i < intForLoopEnd; i++)
                    {
                        // Selecting the record makes it SelectedItem; the EPIRB step later reads
                        // SelectedItem and so sees the last record this loop selected.
                        listBoxRecords.SelectedIndex = i;

                        // Only records whose first two characters are "35" or "36" are decoded as
                        // AIS. Every record here needs at least two characters, or Substring
                        // throws.
                        if ((listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "35") || (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "36"))
                        {
                            pAIS_Decode.Decode_AIS_String(listBoxRecords.SelectedItem.ToString());

                            // A year of 1, as in default(DateTime), marks the start time as unset,
                            // so the first decoded AIS record fixes the report's date and time.
                            if (AISFix_DataDefinitions.StartTestTime.Year.ToString() == "1")
                            {
                                AISFix_DataDefinitions.StartTestTime = MyAisdatadefinition.AISMsg_TestTime;
                            }

                            int ipUnit = MyAisdatadefinition.AIS_Unit_No;

                            // Only records whose unit value has bit 0x80 set are folded in, and
                            // the unit number is its low five bits. Example: 0x93 passes and gives
                            // unit 0x13 = 19, while 0x13 is skipped entirely, frequencies
                            // included.
                            if ((ipUnit & 0x80) == 0x80)
                            {
                                ipUnit = ipUnit & 0x1F;
                                AISFix_DataDefinitions.AIS_Unit_No = ipUnit;
                                // Message types 1 to 3 carry the position report; all its fields
                                // are taken from the latest such record, and each one counts as a
                                // package.
                                if ((MyAisdatadefinition.AIS_Msg_Type == 1) || (MyAisdatadefinition.AIS_Msg_Type == 2) ||
                                    (MyAisdatadefinition.AIS_Msg_Type == 3))
                                {
                                    AISFix_DataDefinitions.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                    AISFix_DataDefinitions.iNavigationalStatus = MyAisdatadefinition.iNavigationalStatus;
                                    AISFix_DataDefinitions.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                    AISFix_DataDefinitions.RateOfTurn = MyAisdatadefinition.RateOfTurn;
                                    AISFix_DataDefinitions.SpeedOverGround = MyAisdatadefinition.SpeedOverGround;
                                    AISFix_DataDefinitions.PositionalAccuracy = MyAisdatadefinition.PositionalAccuracy;
                                    AISFix_DataDefinitions.PositionLongitude = MyAisdatadefinition.PositionLongitude;
                                    AISFix_DataDefinitions.PositionLatitude = MyAisdatadefinition.PositionLatitude;
                                    AISFix_DataDefinitions.CourseOverGround = MyAisdatadefinition.CourseOverGround;
                                    AISFix_DataDefinitions.TrueHeading = MyAisdatadefinition.TrueHeading;
                                    AISFix_DataDefinitions.TimeStamp = MyAisdatadefinition.TimeStamp;
                                    AISFix_DataDefinitions.SpecialManoeuvreindicator = MyAisdatadefinition.SpecialManoeuvreindicator;
                                    AISFix_DataDefinitions.RAIM_flag = MyAisdatadefinition.RAIM_flag;
                                    AISFix_DataDefinitions.CommunicationState = MyAisdatadefinition.CommunicationState;
                                    AISFix_DataDefinitions.intAIS_SART_MsgCount = AISFix_DataDefinitions.intAIS_SART_MsgCount + 1;
                                }
                                else if (MyAisdatadefinition.AIS_Msg_Type == 12)
                                {
                                    // Type 12 updates only the text, MMSI and destination and does
                                    // not add to the package count.
                                    AISFix_DataDefinitions.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                    AISFix_DataDefinitions.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                    AISFix_DataDefinitions.Message_12_Text = MyAisdatadefinition.Message_12_Text;
                                    AISFix_DataDefinitions.DestinationID = MyAisdatadefinition.DestinationID;
                                }
                                else if (MyAisdatadefinition.AIS_Msg_Type == 14)
                                {
                                            // Type 14 text is collected across records and counts
                                            // as a package.
                                            AISFix_DataDefinitions.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                            AISFix_DataDefinitions.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                            // Joined text that is over 25 characters long and
                                            // contains "EPIRB" is cleared, so the next message
                                            // replaces it instead of growing it further.
                                            if ((AISFix_DataDefinitions.Message_14_Text.Length > 25) && (AISFix_DataDefinitions.Message_14_Text.Contains("EPIRB")))
                                            {
                                                AISFix_DataDefinitions.Message_14_Text = "";
                                            }

                                            // Text containing "EPIRB" gets the new message
                                            // appended. Example: "EPIRB TEST" plus "ACTIVE" gives
                                            // "EPIRB TEST / ACTIVE", and this repeats until the
                                            // length passes 25. Any other text is replaced by the
                                            // new message.
                                            if (AISFix_DataDefinitions.Message_14_Text.Contains("EPIRB"))
                                            {
                                                AISFix_DataDefinitions.Message_14_Text = AISFix_DataDefinitions.Message_14_Text + " / " + MyAisdatadefinition.Message_14_Text;
                                            }
                                            else
                                            {
                                                AISFix_DataDefinitions.Message_14_Text = MyAisdatadefinition.Message_14_Text;
                                            }

                                            AISFix_DataDefinitions.intAIS_SART_MsgCount = AISFix_DataDefinitions.intAIS_SART_MsgCount + 1;
                                        }

                                    // Each record fills one channel: a positive AIS1 frequency
                                    // updates channel 1, and anything else updates channel 2. Each
                                    // channel therefore keeps the value of its last record.
                                    if (MyAisdatadefinition.AIS1_Frequency > 0)
                                    {
                                        AISFix_DataDefinitions.AIS1_Frequency = MyAisdatadefinition.AIS1_Frequency;
                                        AISFix_DataDefinitions.AIS1_Level = MyAisdatadefinition.AIS1_Level;
                                    }
                                    else
                                    {
                                        AISFix_DataDefinitions.AIS2_Frequency = MyAisdatadefinition.AIS2_Frequency;
                                        AISFix_DataDefinitions.AIS2_Level = MyAisdatadefinition.AIS2_Level;
                                    }

                                    // The count is capped at 8 to match the "of 8 packages" line
                                    // printed below; type 12 records never raise it.
                                    if (AISFix_DataDefinitions.intAIS_SART_MsgCount > 8)
                                    {
                                        AISFix_DataDefinitions.intAIS_SART_MsgCount = 8;
                                    }
                            }
                        }
                    }

                    listBoxOutput.Items.Clear();

                    string stOutputPDF = textBoxTemplate.Text;
                    // The file name is the MMSI, an underscore and the low four bits of the unit.
                    // Example: MMSI 974123456 with unit 19 (0x13) gives "974123456_3.pdf".
                    stOutputPDF = AISFix_DataDefinitions.AIS_MMSI_Number.ToString() + "_" + (AISFix_DataDefinitions.AIS_Unit_No & 0x0F).ToString() + ".pdf";
                    textBoxFileName.Text = stOutputPDF;
                    // The path joins the destination folder and file name with a backslash,
                    // whether or not the folder text already ends with one.
                    stOutputPDF = textBoxDestinationDir.Text + "\\" + stOutputPDF;
                    textBox1.Text = "Measurement made by " + lblTestBoxSerial.Text + " " + labelCalibrateDue.Text;
                    textBox1.AppendText(Environment.NewLine);

                    // The ranges are tested from high to low, so the first match wins: 974000000
                    // and above is EPIRB-AIS, 972000000 to 973999999 is MOB-AIS, and 970000000 to
                    // 971999999 is AIS SART. Lower MMSIs get no beacon line.
                    if (AISFix_DataDefinitions.AIS_MMSI_Number >= 974000000)
                    {
                        textBox1.AppendText("EPIRB-AIS beacon Unit # " + AISFix_DataDefinitions.AIS_Unit_No.ToString() + "  Date/Time: " + AISFix_DataDefinitions.StartTestTime);
                    }
                    else if (AISFix_DataDefinitions.AIS_MMSI_Number >= 972000000)
                    {
                        textBox1.AppendText("MOB-AIS beacon Unit # " + AISFix_DataDefinitions.AIS_Unit_No.ToString() + "  Date/Time: " + AISFix_DataDefinitions.StartTestTime);
                    }
                    else if (AISFix_DataDefinitions.AIS_MMSI_Number >= 970000000)
                    {
                        textBox1.AppendText("AIS SART beacon Unit # " + AISFix_DataDefinitions.AIS_Unit_No.ToString() + "  Date/Time: " + AISFix_DataDefinitions.StartTestTime);
                    }

                    // The beacon block with MMSI, position and the SART-style status is written
                    // only for MMSIs of 970000000 and above.
                    if (AISFix_DataDefinitions.AIS_MMSI_Number >= 970000000)
                    {
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.AppendText("Beacon MMSI: " + AISFix_DataDefinitions.AIS_MMSI_Number.ToString());
                        textBox1.AppendText(Environment.NewLine);
                        // A latitude and longitude that are both zero are treated as no position,
                        // and the report prints NA.
                        if ((AISFix_DataDefinitions.PositionLatitude == 0) && (AISFix_DataDefinitions.PositionLongitude == 0))
                        {
                            textBox1.AppendText("Beacon position: NA ");
                        }
                        else
                        {
                            textBox1.AppendText("Beacon position: " + pAIS_Decode.Calculate_Latitude(AISFix_DataDefinitions.PositionLatitude) + "  " + pAIS_Decode.Calculate_Longitude(AISFix_DataDefinitions.PositionLongitude));
                        }

                        textBox1.AppendText(" Accuracy: " + AISFix_DataDefinitions.PositionalAccuracy);
                        textBox1.AppendText(Environment.NewLine);

                        // This guards the three-character Substring below; any MMSI of 970000000
                        // or more has at least nine digits, so the check holds inside this branch.
                        if (AISFix_DataDefinitions.AIS_MMSI_Number.ToString().Length > 8)
                        {
                            // Only the test and active statuses get text here, worded by the 970,
                            // 972 or 974 prefix. Any other status or prefix writes nothing on this
                            // line.
                            if (AISFix_DataDefinitions.iNavigationalStatus == (int)BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_TEST)
                            {
                                if (AISFix_DataDefinitions.AIS_MMSI_Number.ToString().Substring(0, 3) == "970")
                                {
                                    textBox1.AppendText("Navigal status: AIS-SART under test");
                                }
                                else if (AISFix_DataDefinitions.AIS_MMSI_Number.ToString().Substring(0, 3) == "972")
                                {
                                    textBox1.AppendText("Navigal status: MOB-AIS under test");
                                }
                                else if (AISFix_DataDefinitions.AIS_MMSI_Number.ToString().Substring(0, 3) == "974")
                                {
                                    textBox1.AppendText("Navigal status: EPIRB-AIS under test");
                                }
                            }
                            else if (AISFix_DataDefinitions.iNavigationalStatus == (int)BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE)
                            {
                                if (AISFix_DataDefinitions.AIS_MMSI_Number.ToString().Substring(0, 3) == "970")
                                {
                                    textBox1.AppendText("Navigal status: AIS-SART active");
                                }
                                else if (AISFix_DataDefinitions.AIS_MMSI_Number.ToString().Substring(0, 3) == "972")
                                {
                                    textBox1.AppendText("Navigal status: MOB-AIS active");
                                }
                                else if (AISFix_DataDefinitions.AIS_MMSI_Number.ToString().Substring(0, 3) == "974")
                                {
                                    textBox1.AppendText("Navigal status: EPIRB-AIS active");
                                }
                            }
                        }
                    }
                    else
                    {
                        // MMSIs below 970000000 get the decoder's general text for the status code
                        // instead.
                        textBox1.AppendText("Navigal status: " + this.pAIS_Decode.NavigationalStatusText(AISFix_DataDefinitions.iNavigationalStatus));
                    }

                    textBox1.AppendText(Environment.NewLine);
                    // COG, SOG, ROT and time stamp are formatted from the accumulated raw values
                    // by the decode helpers.
                    textBox1.AppendText("Cource over ground (COG): " + MyAISDecodeFunctions.COGConversion(AISFix_DataDefinitions.CourseOverGround));
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText("Speed over ground (SOG): " + MyAISDecodeFunctions.SOGConversion(AISFix_DataDefinitions.SpeedOverGround));
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText("Rate of turn (ROT): " + MyAISDecodeFunctions.ROTConversion(AISFix_DataDefinitions.RateOfTurn));
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText("Time stamp: " + this.pAIS_Decode.TimeToText(AISFix_DataDefinitions.TimeStamp));
                    textBox1.AppendText(Environment.NewLine);

                    // Text is printed only when type 14 text was collected, but the line break
                    // follows either way.
                    if (AISFix_DataDefinitions.Message_14_Text.Length > 0)
                    {
                        textBox1.AppendText("AIS Message: " + AISFix_DataDefinitions.Message_14_Text);
                    }
                    textBox1.AppendText(Environment.NewLine);

                    textBox1.AppendText("RF AIS 1: " + MyAISDecodeFunctions.Freq_To_Text(AISFix_DataDefinitions.AIS1_Frequency));
                    // Signal levels are added only when debug info is checked.
                    if (checkBoxDebugInfo.Checked)
                    {
                        textBox1.AppendText("  Level: " + AISFix_DataDefinitions.AIS1_Level.ToString());
                    }
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText("RF AIS 2: " + MyAISDecodeFunctions.Freq_To_Text(AISFix_DataDefinitions.AIS2_Frequency));
                    if (checkBoxDebugInfo.Checked)
                    {
                        textBox1.AppendText("  Level: " + AISFix_DataDefinitions.AIS2_Level.ToString());
                    }
                    textBox1.AppendText(Environment.NewLine);

                    // EPIRB-AIS units report the bare package count; other units report it against
                    // the cap of 8.
                    if (AISFix_DataDefinitions.AIS_MMSI_Number.ToString().StartsWith("974"))
                    {
                        textBox1.AppendText("AIS message received: " + AISFix_DataDefinitions.intAIS_SART_MsgCount + " packages.");
                    }
                    else
                    {
                        textBox1.AppendText("AIS message received: " + AISFix_DataDefinitions.intAIS_SART_MsgCount + " of 8 packages.");
                    }


                    textBox1.AppendText(Environment.NewLine);

                    // Both controls are shown only here, once the whole text has been built.
                    textBox1.Visible = true;
                    groupBoxSaveResult.Visible = true;

                    // Only EPIRB-AIS units, with an MMSI starting with 974, go on to the 121.5 MHz
                    // and 406 MHz EPIRB measurements.
                    if (AISFix_DataDefinitions.AIS_MMSI_Number.ToString().StartsWith("974"))
                    {
                        textBox1.AppendText(Environment.NewLine);

                        // Overgang til EPIRB.
                        int intForLoopBegin1 = intForLoopEnd;
                        // intForLoopEnd1 - 1 equals intForLoopEnd, so the test below holds
                        // whenever the group's end is within the record count. The scan then runs
                        // from the first record after the group to the last record in the list,
                        // not just one record.
                        int intForLoopEnd1 = intForLoopEnd + 1;

                        // Copies the accumulated AIS fix into the EPIRB definition, which the
                        // 121.5 MHz reports and the PDF callback read.
                        MyEPIRBdatadefinition.AISMsg_TestTime = AISFix_DataDefinitions.StartTestTime;
                        MyEPIRBdatadefinition.AIS1_Frequency = AISFix_DataDefinitions.AIS1_Frequency;
                        MyEPIRBdatadefinition.AIS2_Frequency = AISFix_DataDefinitions.AIS2_Frequency;
                        MyEPIRBdatadefinition.iNavigationalStatus = AISFix_DataDefinitions.iNavigationalStatus;
                        MyEPIRBdatadefinition.AIS_MMSI_Number = AISFix_DataDefinitions.AIS_MMSI_Number;
                        MyEPIRBdatadefinition.RateOfTurn = AISFix_DataDefinitions.RateOfTurn;
                        MyEPIRBdatadefinition.SpeedOverGround = AISFix_DataDefinitions.SpeedOverGround;
                        MyEPIRBdatadefinition.PositionalAccuracy = AISFix_DataDefinitions.PositionalAccuracy;
                        MyEPIRBdatadefinition.PositionLongitude = AISFix_DataDefinitions.PositionLongitude;
                        MyEPIRBdatadefinition.PositionLatitude = AISFix_DataDefinitions.PositionLatitude;
                        MyEPIRBdatadefinition.CourseOverGround = AISFix_DataDefinitions.CourseOverGround;
                        MyEPIRBdatadefinition.TimeStamp = AISFix_DataDefinitions.TimeStamp;
                        MyEPIRBdatadefinition.SpecialManoeuvreindicator = AISFix_DataDefinitions.SpecialManoeuvreindicator;
                        MyEPIRBdatadefinition.intAIS_SART_MsgCount = AISFix_DataDefinitions.intAIS_SART_MsgCount;
                        MyEPIRBdatadefinition.Message_14_Text = AISFix_DataDefinitions.Message_14_Text;
                        
                        groupBoxEPIRB_Report.Visible = false;
                        // Returns the index selection to the chosen group, which the end-bound
                        // lookup above had moved one entry forward.
                        listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup.SelectedIndex;

                        // listBoxRecords still selects the last record the AIS loop walked, so the
                        // test time and an initial 406 MHz frequency come from that record.
                        this.pEPIRBTEMP_Decode.InputEPIRBdata(listBoxRecords.SelectedItem.ToString());
                        MyEPIRBdatadefinition406.TestTime = this.pEPIRBTEMP_Decode.Get_Test_time();
                        MyEPIRBdatadefinition406.st406MHzFrqTemp = this.pEPIRBTEMP_Decode.GetFrequency();

                        textBox2.Visible = false;

                        if (listBoxRecords.Items.Count >= (intForLoopEnd1 - 1))
                        {
                            intForLoopEnd1 = listBoxRecords.Items.Count;
                        }

                        for (int i = intForLoopBegin1; i < intForLoopEnd1; i++)
                        {
                            // Records starting with "31" or "32" are matched on unit number
                            // against the AIS unit, and each match triggers a 121.5 MHz report.
                            this.listBoxRecords.SelectedIndex = i;
                            // Records starting with "31" or "32" carry the 121.5 MHz measurement; as
                            // for 406 MHz, only those of this unit are taken.
                            // Records starting with "2B" to "2F" are candidates for 406 MHz.
                            if (((this.listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "31") || (this.listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "32")))
                            {
                                if (MyAISDecodeFunctions.Get_Unit_No(this.listBoxRecords.SelectedItem.ToString()) == AISFix_DataDefinitions.AIS_Unit_No)
                                {
                                    Show_EPIRB_121_Report(MyEPIRBdatadefinition);
                                }
                            }
                            else if ((listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "2B") || (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "2C") ||
                                (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "2D") || (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "2E") ||
                                (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "2F"))
                            {
                                // Each candidate is decoded, and its frequency and unit number
                                // replace those in the 406 definition before the unit check.
                                this.pEPIRBTEMP_Decode.InputEPIRBdata(listBoxRecords.SelectedItem.ToString());
                                MyEPIRBdatadefinition406.st406MHzFrqTemp = this.pEPIRBTEMP_Decode.GetFrequency();
                                MyEPIRBdatadefinition406.Beacon_Unit_No = this.pEPIRBTEMP_Decode.Get_Unit_No();

                                // Unit numbers are compared as text; the AIS unit is the low five
                                // bits taken from the group, so 0 to 31.
                                if ((AISFix_DataDefinitions.AIS_Unit_No.ToString()) == MyEPIRBdatadefinition406.Beacon_Unit_No.ToString())
                                {
                                    // Only a frequency text starting with "406" shows a report,
                                    // and that text needs at least three characters, or Substring
                                    // throws.
                                    if (MyEPIRBdatadefinition406.st406MHzFrqTemp.Substring(0, 3) == "406")
                                    {
                                        Show_EPIRB_406_Report(MyEPIRBdatadefinition406);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // PDF output runs after the text report, whether or not the 974 branch filled the
            // EPIRB definition.
            if (ReportType == 1)
            {
                // The callback receives the form's fields and writes each value by field name
                // through SetField.
                Generate_EPIRB_PDF(MyEPIRBdatadefinition406, af =>
                {
                    af.SetField("Enter USER ID", (MyEPIRBdatadefinition406.AIS_MMSI_Number).ToString());



                    // When both conversions give "NA", the combined field carries only the
                    // accuracy text, and the position field gets "NA".
                    if ((MyAISDecodeFunctions.LatitudeConversion(MyEPIRBdatadefinition.PositionLatitude) == "NA") &&
                (MyAISDecodeFunctions.LongitudeConversion(MyEPIRBdatadefinition.PositionLongitude) == "NA"))
                    {
                        af.SetField("TextBoxShipPositionWithAccuracy", MyAISDecodeFunctions.PositionAccuracyText(MyEPIRBdatadefinition.PositionalAccuracy));
                        af.SetField("TextBoxShipPosition", "NA");
                    }
                    else
                    {
                        // Latitude is read from the EPIRB definition, while longitude and accuracy
                        // are read from the AIS accumulator; the two hold the same values only
                        // after the 974 branch copied them across.
                        af.SetField("TextBoxShipPositionWithAccuracy",
                            MyAISDecodeFunctions.LatitudeConversion(MyEPIRBdatadefinition.PositionLatitude) + " " +
                            MyAISDecodeFunctions.LongitudeConversion(AISFix_DataDefinitions.PositionLongitude) + " " +
                            MyAISDecodeFunctions.PositionAccuracyText(AISFix_DataDefinitions.PositionalAccuracy));

                        af.SetField("TextBoxShipPosition",
                            MyAISDecodeFunctions.LatitudeConversion(MyEPIRBdatadefinition.PositionLatitude) + " " +
                            MyAISDecodeFunctions.LongitudeConversion(AISFix_DataDefinitions.PositionLongitude));
                    }

                    // Separate latitude and longitude fields use NA when both raw values are zero,
                    // the same rule as the text report.
                    if ((MyEPIRBdatadefinition.PositionLatitude == 0) && (MyEPIRBdatadefinition.PositionLongitude == 0))
                    {
                        af.SetField("TextBoxShipLatitude", "NA");
                        af.SetField("TextBoxShipLongitude", "NA");
                    }
                    else
                    {
                        af.SetField("TextBoxShipLatitude", MyAISDecodeFunctions.LatitudeConversion(MyEPIRBdatadefinition.PositionLatitude));
                        af.SetField("TextBoxShipLongitude", MyAISDecodeFunctions.LongitudeConversion(MyEPIRBdatadefinition.PositionLongitude));
                    }

                    af.SetField("TextBoxShipPositionAccuracy", MyAISDecodeFunctions.PositionAccuracyText(MyEPIRBdatadefinition.PositionalAccuracy));
                    af.SetField("TextBoxMMSINumber", (MyEPIRBdatadefinition.AIS_MMSI_Number).ToString());
                    af.SetField("TextBoxCourseOverGround", MyAISDecodeFunctions.COGConversion(MyEPIRBdatadefinition.CourseOverGround));
                    af.SetField("TextBoxSpeedOverGround", MyAISDecodeFunctions.SOGConversion(MyEPIRBdatadefinition.SpeedOverGround));
                    af.SetField("TextBoxRateOfTurn", MyAISDecodeFunctions.ROTConversion(MyEPIRBdatadefinition.RateOfTurn));
                    af.SetField("TextBoxNavigationalStatus", MyEPIRBdatadefinition.iNavigationalStatus + " - " + this.pAIS_Decode.NavigationalStatusText(MyEPIRBdatadefinition.iNavigationalStatus));

                    // stNavStatus stays "NA" unless the accumulated status is SART active or SART
                    // test.
                    string stNavStatus = "NA";
                    if (AISFix_DataDefinitions.iNavigationalStatus == (int)BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE)
                    {
                        stNavStatus = "active";
                    }
                    else if (AISFix_DataDefinitions.iNavigationalStatus == (int)BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_TEST)
                    {
                        stNavStatus = "under test";
                    }

                    // Both branches write TextBoxNavigationalStatus, so this value is the one the
                    // form ends up with. Example: an active status gives its code followed by " -
                    // EPIRB-AIS active".
                    if (stNavStatus == "NA")
                    {
                        af.SetField("TextBoxNavigationalStatus", stNavStatus);
                    }
                    else
                    {
                        af.SetField("TextBoxNavigationalStatus", AISFix_DataDefinitions.iNavigationalStatus + " - EPIRB-AIS " + stNavStatus);
                    }

                    // The joined type 14 text goes to the safety message field unchanged,
                    // including any " / " separators.
                    af.SetField("TextBoxShortSafetyRelatedMessages", MyEPIRBdatadefinition.Message_14_Text);
                    af.SetField("TextBoxFrequencyMeasurementAISChannel1", MyAISDecodeFunctions.Freq_To_Text(MyEPIRBdatadefinition.AIS1_Frequency));
                    af.SetField("TextBoxFrequencyMeasurementAISChannel2", MyAISDecodeFunctions.Freq_To_Text(MyEPIRBdatadefinition.AIS2_Frequency));

                    af.SetField("TBSERIAL", lblTestBoxSerial.Text);

                    // Only the part of the calibration label after its first 15 characters is
                    // written. Example: a 25-character label gives its last 10 characters, and a
                    // label of 15 characters or fewer leaves the field unset.
                    if (labelCalibrateDue.Text.Length > 15)
                    {
                        af.SetField("TBCALIBRATIONDUE", labelCalibrateDue.Text.Substring(15, labelCalibrateDue.Text.Length - 15));
                    }
                });
            }
        }
    }
}
