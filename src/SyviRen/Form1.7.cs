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
        /// Scans the record group selected in listBoxUnitGroup, builds an AIS summary, and for
        /// MMSIs starting with 974 also decodes the 121.5 MHz and 406 MHz records that follow. With
        /// ReportType 1 it also fills the EPIRB PDF template and opens the result; other values
        /// only update the screen.
        /// </summary>
        private void Generate_EPIRB_AIS_Report(int ReportType)
        {
            BusinessLayer.AisDataDefinition MyAisdatadefinition = pAIS_Decode.Aisdatadefinition;
            BusinessLayer.AisDataDefinition AISFix_DataDefinitions = new BusinessLayer.AisDataDefinition();
            BusinessLayer.AISDecodeFunctions MyAISDecodeFunctions = new BusinessLayer.AISDecodeFunctions();

            AISFix_DataDefinitions.Clear_All_Info();
            BusinessLayer.EPIRB_DataDefinitions MyEPIRBdatadefinition = this.pEPIRB_Decode.EPIRB_DataDefinitions;
            // Both locals point at the same decoder-owned object, so the Clear_All_Info call below
            // clears both. Writes through either name are seen by the other, including the 406
            // fields that pEPIRB_Decode fills in.
            BusinessLayer.EPIRB_DataDefinitions MyEPIRBdatadefinition406 = this.pEPIRB_Decode.EPIRB_DataDefinitions;
            MyEPIRBdatadefinition.Clear_All_Info();

            listBoxOutput.Items.Clear();
            listBoxOutput.Visible = false;
            textBox1.Visible = false;
            groupBoxSaveResult.Visible = false;

            if (listBoxUnitGroup.SelectedIndex > -1)
            {
                // The index list must have an entry for the selected group before it can be
                // selected.
                if (listBoxUnitGroup_Index.Items.Count >= listBoxUnitGroup.SelectedIndex)
                {
                    listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup.SelectedIndex;

                    // The group index list holds the first record index of each group. The scan
                    // starts there and ends at the next group's start, or at the last record for
                    // the final group.
                    int intForLoopBegin = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString(), NumberStyles.Integer);
                    int intForLoopEnd = 0;

                    // Moving the selection here is only done to read the next group's start. The
                    // selection is put back before the EPIRB scan.
                    if (listBoxUnitGroup_Index.SelectedIndex < (listBoxUnitGroup_Index.Items.Count - 1))
                    {
                        listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup_Index.SelectedIndex + 1;
                        intForLoopEnd = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString(), NumberStyles.Integer);
                    }
                    else
                    {
                        intForLoopEnd = listBoxRecords.Items.Count;
                    }

                    // Selecting each record in the list box is how its text is read. The selection
                    // therefore ends on the last record of the group.
                    for (int i = intForLoopBegin; i < intForLoopEnd; i++)
                    {
                        listBoxRecords.SelectedIndex = i;

                        // Records starting with "35" or "36" are AIS messages. Other prefixes are
                        // ignored in this pass.
                        if ((listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "35") || (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "36"))
                        {
                            pAIS_Decode.Decode_AIS_String(listBoxRecords.SelectedItem.ToString());

                            // A DateTime that was never set has year 1, so only the first AIS
                            // record of the group sets the start time. Later records leave it
                            // alone.
                            if (AISFix_DataDefinitions.StartTestTime.Year.ToString() == "1")
                            {
                                AISFix_DataDefinitions.StartTestTime = MyAisdatadefinition.AISMsg_TestTime;
                            }

                            int ipUnit = MyAisdatadefinition.AIS_Unit_No;

                            // Only records with bit 0x80 set in the unit byte are taken. The unit
                            // number is the low 5 bits; for example, 0x83 becomes unit 3.
                            if ((ipUnit & 0x80) == 0x80)
                            {
                                ipUnit = ipUnit & 0x1F;
                                AISFix_DataDefinitions.AIS_Unit_No = ipUnit;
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
                                    AISFix_DataDefinitions.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                    AISFix_DataDefinitions.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                    AISFix_DataDefinitions.Message_12_Text = MyAisdatadefinition.Message_12_Text;
                                    AISFix_DataDefinitions.DestinationID = MyAisdatadefinition.DestinationID;
                                }
                                else if (MyAisdatadefinition.AIS_Msg_Type == 14)
                                {
                                            AISFix_DataDefinitions.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                            AISFix_DataDefinitions.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                            // Text from message 14 is collected across records and
                                            // joined with " / ". Once the text is over 25
                                            // characters and contains "EPIRB", it starts over so
                                            // it does not keep growing.
                                            if ((AISFix_DataDefinitions.Message_14_Text.Length > 25) && (AISFix_DataDefinitions.Message_14_Text.Contains("EPIRB")))
                                            {
                                                AISFix_DataDefinitions.Message_14_Text = "";
                                            }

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

                                    // Each record carries one channel. If a channel 1 frequency is
                                    // present it goes to channel 1; otherwise the record updates
                                    // channel 2. The last value seen for each channel is kept.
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

                                    // The count is capped at 8, matching the "of 8 packages" shown
                                    // below.
                                    if (AISFix_DataDefinitions.intAIS_SART_MsgCount > 8)
                                    {
                                        AISFix_DataDefinitions.intAIS_SART_MsgCount = 8;
                                    }
                            }
                        }
                    }

                    listBoxOutput.Items.Clear();

                    string stOutputPDF = textBoxTemplate.Text;
                    long StrMMSI = (long)AISFix_DataDefinitions.AIS_MMSI_Number;
                    // The file name uses only the low 4 bits of the unit number. For example, MMSI
                    // 974123456 with unit 0x13 gives "974123456_3.pdf". This replaces the template
                    // path read just above.
                    stOutputPDF = StrMMSI.ToString() + "_" + (AISFix_DataDefinitions.AIS_Unit_No & 0x0F).ToString() + ".pdf";
                    textBoxFileName.Text = stOutputPDF;
                    stOutputPDF = textBoxDestinationDir.Text + "\\" + stOutputPDF;
                    textBox1.Text = "Measurement made by " + lblTestBoxSerial.Text + " " + labelCalibrateDue.Text;
                    textBox1.AppendText(Environment.NewLine);

                    // The MMSI range picks the beacon type: 974xxxxxx is EPIRB-AIS, 972xxxxxx is
                    // MOB-AIS and 970xxxxxx is AIS-SART. The checks run from highest to lowest so
                    // each range wins over the ones below it.
                    if ((long)AISFix_DataDefinitions.AIS_MMSI_Number >= 974000000)
                    {
                        textBox1.AppendText("EPIRB-AIS beacon Unit # " + AISFix_DataDefinitions.AIS_Unit_No.ToString() + "  Date/Time: " + AISFix_DataDefinitions.StartTestTime);
                    }
                    else if ((long)AISFix_DataDefinitions.AIS_MMSI_Number >= 972000000)
                    {
                        textBox1.AppendText("MOB-AIS beacon Unit # " + AISFix_DataDefinitions.AIS_Unit_No.ToString() + "  Date/Time: " + AISFix_DataDefinitions.StartTestTime);
                    }
                    else if ((long)AISFix_DataDefinitions.AIS_MMSI_Number >= 970000000)
                    {
                        textBox1.AppendText("AIS SART beacon Unit # " + AISFix_DataDefinitions.AIS_Unit_No.ToString() + "  Date/Time: " + AISFix_DataDefinitions.StartTestTime);
                    }

                    if ((long)AISFix_DataDefinitions.AIS_MMSI_Number >= 970000000)
                    {
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.AppendText("Beacon MMSI: " + AISFix_DataDefinitions.AIS_MMSI_Number.ToString());
                        textBox1.AppendText(Environment.NewLine);
                        // A latitude and longitude of exactly 0 are treated as no position
                        // received.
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

                        // Only MMSIs with 9 or more digits get a beacon status line. Status 15
                        // means under test and 14 means active; other values add nothing here.
                        if (((long)AISFix_DataDefinitions.AIS_MMSI_Number).ToString().Length > 8)
                        {
                            if (AISFix_DataDefinitions.iNavigationalStatus == 15)
                            {
                                if (((long)(AISFix_DataDefinitions.AIS_MMSI_Number)).ToString().Substring(0, 3) == "970")
                                {
                                    textBox1.AppendText("Navigal status: AIS-SART under test");
                                }
                                else if (((long)(AISFix_DataDefinitions.AIS_MMSI_Number)).ToString().Substring(0, 3) == "972")
                                {
                                    textBox1.AppendText("Navigal status: MOB-AIS under test");
                                }
                                else if (((long)(AISFix_DataDefinitions.AIS_MMSI_Number)).ToString().Substring(0, 3) == "974")
                                {
                                    textBox1.AppendText("Navigal status: EPIRB-AIS under test");
                                }
                            }
                            else if (AISFix_DataDefinitions.iNavigationalStatus == 14)
                            {
                                if (((long)(AISFix_DataDefinitions.AIS_MMSI_Number)).ToString().Substring(0, 3) == "970")
                                {
                                    textBox1.AppendText("Navigal status: AIS-SART active");
                                }
                                else if (((long)(AISFix_DataDefinitions.AIS_MMSI_Number)).ToString().Substring(0, 3) == "972")
                                {
                                    textBox1.AppendText("Navigal status: MOB-AIS active");
                                }
                                else if (((long)(AISFix_DataDefinitions.AIS_MMSI_Number)).ToString().Substring(0, 3) == "974")
                                {
                                    textBox1.AppendText("Navigal status: EPIRB-AIS active");
                                }
                            }
                        }
                    }
                    else
                    {
                        textBox1.AppendText("Navigal status: " + this.pAIS_Decode.NavigationalStatusText(AISFix_DataDefinitions.iNavigationalStatus));
                    }

                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText("Cource over ground (COG): " + MyAISDecodeFunctions.COGConversion(AISFix_DataDefinitions.CourseOverGround));
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText("Speed over ground (SOG): " + MyAISDecodeFunctions.SOGConversion(AISFix_DataDefinitions.SpeedOverGround));
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText("Rate of turn (ROT): " + MyAISDecodeFunctions.ROTConversion(AISFix_DataDefinitions.RateOfTurn));
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText("Time stamp: " + this.pAIS_Decode.TimeToText(AISFix_DataDefinitions.TimeStamp));
                    textBox1.AppendText(Environment.NewLine);

                    if (AISFix_DataDefinitions.Message_14_Text.Length > 0)
                    {
                        textBox1.AppendText("AIS Message: " + AISFix_DataDefinitions.Message_14_Text);
                    }
                    textBox1.AppendText(Environment.NewLine);

                    textBox1.AppendText("RF AIS 1: " + MyAISDecodeFunctions.Freq_To_Text(AISFix_DataDefinitions.AIS1_Frequency));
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

                    if (((long)(AISFix_DataDefinitions.AIS_MMSI_Number)).ToString().Substring(0, 3) == "974")
                    {
                        textBox1.AppendText("AIS message received: " + AISFix_DataDefinitions.intAIS_SART_MsgCount + " packages.");
                    }
                    else
                    {
                        textBox1.AppendText("AIS message received: " + AISFix_DataDefinitions.intAIS_SART_MsgCount + " of 8 packages.");
                    }


                    textBox1.AppendText(Environment.NewLine);

                    textBox1.Visible = true;
                    groupBoxSaveResult.Visible = true;

                    // Only EPIRB-AIS units (MMSI starting with 974) go on to the 406 MHz and 121.5
                    // MHz part.
                    if (((long)(AISFix_DataDefinitions.AIS_MMSI_Number)).ToString().Substring(0, 3) == "974")
                    {
                        textBox1.AppendText(Environment.NewLine);

                        // Overgang til EPIRB.
                        int intForLoopBegin1 = intForLoopEnd;
                        // The EPIRB scan starts at the first record after the AIS group.
                        int intForLoopEnd1 = intForLoopEnd + 1;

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
                        listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup.SelectedIndex;

                        // This decodes the record still selected, which is the last one of the AIS
                        // loop. Test time and frequency then have values even if no 406 record
                        // matches later.
                        this.pEPIRBTEMP_Decode.InputEPIRBdata(listBoxRecords.SelectedItem.ToString());
                        MyEPIRBdatadefinition406.TestTime = this.pEPIRBTEMP_Decode.Get_Test_time();
                        MyEPIRBdatadefinition406.st406MHzFrqTemp = this.pEPIRBTEMP_Decode.GetFrequency();

                        textBox2.Visible = false;

                        // The group end never exceeds the record count, so this always extends the
                        // EPIRB scan to the last record in the list.
                        if (listBoxRecords.Items.Count >= (intForLoopEnd1 - 1))
                        {
                            intForLoopEnd1 = listBoxRecords.Items.Count;
                        }

                        for (int i = intForLoopBegin1; i < intForLoopEnd1; i++)
                        {
                            this.listBoxRecords.SelectedIndex = i;
                            // Records starting with "31" or "32" carry the 121.5 MHz measurement.
                            // Records starting with "2B" to "2F" are candidates for 406 MHz.
                            if (((this.listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "31") || (this.listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "32")))
                            {
                                MyEPIRBdatadefinition.st121MHzFrq = "";
                                // This reads the hex digits at odd positions 17, 19 … 27 and adds
                                // a comma after the third. For example, digits 1,2,1,5,0,0 give
                                // "121,500".
                                for (int j = 17; j < 28; j = j + 2)
                                {
                                    MyEPIRBdatadefinition.st121MHzFrq = MyEPIRBdatadefinition.st121MHzFrq + int.Parse(listBoxRecords.SelectedItem.ToString().Substring(j, 1), NumberStyles.HexNumber).ToString();
                                    if ((j == 21) || (j == 28))
                                    {
                                        MyEPIRBdatadefinition.st121MHzFrq = MyEPIRBdatadefinition.st121MHzFrq + ",";
                                    }
                                }
                                // The four hex characters at position 35 are the level. For
                                // example, "01F4" gives "500".
                                MyEPIRBdatadefinition.st121MHzLevel = int.Parse(listBoxRecords.SelectedItem.ToString().Substring(35, 4), NumberStyles.HexNumber).ToString();

                                MyEPIRBdatadefinition.stHeader = "EPRIB 121.5 MHz  RF: " + MyEPIRBdatadefinition.st121MHzFrq +
                                    " kHz  Level: " + MyEPIRBdatadefinition.st121MHzLevel;

                                textBox1.AppendText(MyEPIRBdatadefinition.stHeader);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText(Environment.NewLine);

                                this.listBoxOutput.Visible = false;
                                textBox1.Visible = true;
                                this.groupBoxSaveResult.Visible = true;
                            }
                            else if ((listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "2B") || (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "2C") ||
                                (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "2D") || (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "2E") ||
                                (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "2F"))
                            {
                                this.pEPIRBTEMP_Decode.InputEPIRBdata(listBoxRecords.SelectedItem.ToString());
                                MyEPIRBdatadefinition406.st406MHzFrqTemp = this.pEPIRBTEMP_Decode.GetFrequency();
                                MyEPIRBdatadefinition406.Beacon_Unit_No = this.pEPIRBTEMP_Decode.Get_Unit_No();

                                // The comparison is on text, so a 406 record is taken only if its
                                // unit number equals the masked AIS unit (0..31) exactly.
                                if ((AISFix_DataDefinitions.AIS_Unit_No.ToString()) == MyEPIRBdatadefinition406.Beacon_Unit_No.ToString())
                                {
                                    // The temporary decoder checks the frequency first, so the
                                    // main decoder and its shared definitions are only overwritten
                                    // by a record that really is 406 MHz.
                                    if (MyEPIRBdatadefinition406.st406MHzFrqTemp.Substring(0, 3) == "406")
                                    {

                                        this.pEPIRB_Decode.InputEPIRBdata(this.listBoxRecords.SelectedItem.ToString());
                                        MyEPIRBdatadefinition406.TestTime = this.pEPIRB_Decode.Get_Test_time();
                                        MyEPIRBdatadefinition406.st406MHzFrq = this.pEPIRB_Decode.GetFrequency();

                                        groupBoxAIS_report.Visible = false;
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

                                        // The second BCH check is only stored for format 1.
                                        // Otherwise intBCH2_Check keeps whatever the decoder
                                        // object holds, and the debug line may print nothing.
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

                                        // Only the first identity that is present is shown, in the
                                        // order MMSI, call sign, serial ID.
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

                                        // A provider text of 10 characters or fewer is treated as
                                        // having no RLS provider.
                                        if (MyEPIRBdatadefinition406.stRLSProvider.Length > 10)
                                        {
                                            textBox1.AppendText(MyEPIRBdatadefinition406.stRLSProvider);
                                            textBox1.AppendText(Environment.NewLine);
                                        }

                                        this.listBoxOutput.Visible = false;
                                        textBox1.Visible = true;
                                        this.groupBoxSaveResult.Visible = true;

                                        textBox2.Text = "Frequency: " + this.pEPIRB_Decode.GetFrequency() + " MHz";
                                        textBox2.AppendText(Environment.NewLine);
                                        textBox2.AppendText("HEXID: " + this.pEPIRB_Decode.GetHexID());
                                        textBox2.AppendText(Environment.NewLine);
                                        // The MMSI and ID parts are joined as they are; normally
                                        // at most one of them is filled.
                                        textBox2.AppendText("Transmitted MMSI: " + this.pEPIRB_Decode.GetCountryCode() + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
                                        textBox2.AppendText(Environment.NewLine);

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
                                }
                            }
                        }
                    }
                }
            }

            if (ReportType == 1)
            {
                string stFileIn = textBoxEPRIB_Template.Text;
                // The default report name is the country code plus the identity, then the unit
                // number masked to 4 bits, as in the AIS file name.
                string stFileOut = MyEPIRBdatadefinition406.stCountryCode
                    + MyEPIRBdatadefinition406.stMaritimeMMSI
                    + MyEPIRBdatadefinition406.stMaritimeID
                    + MyEPIRBdatadefinition406.stMaritmeSerial
                    + "_"
                    + (this.pEPIRB_Decode.Get_Unit_No() & 0x0F).ToString()
                    + ".pdf";
                // A name the user has already typed (4 or more characters) is kept. Shorter text
                // is replaced with the default name.
                if (this.textBoxEPRIB_Report.Text.Length < 4)
                {
                    this.textBoxEPRIB_Report.Text = stFileOut;
                }

                // Without a destination longer than 4 characters, stFileOut stays the bare default
                // name, and relative paths resolve against the current directory.
                if (textBoxEPIRB_Destination.Text.Length > 4)
                {
                    stFileOut = textBoxEPIRB_Destination.Text + "\\" + textBoxEPRIB_Report.Text;
                }

                if (File.Exists(stFileIn))
                {
                    try
                    {
                        // This opens the output with no sharing only to check it is not locked,
                        // for example by a PDF viewer. If it is locked, an IOException goes to the
                        // handler below. The call also creates an empty file if it was missing.
                        FileStream fs = File.Open(stFileOut, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                        fs.Close();

                        PdfReader reader = new PdfReader(stFileIn);
                        /* Create an instance of PdfStamper which is used to update document properties on the PDF*/
                        PdfStamper stamper = new PdfStamper(reader, new System.IO.FileStream(stFileOut, FileMode.Create));
                        AcroFields af = stamper.AcroFields;

                        af.SetField("TransmittedMMSI", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
                        af.SetField("MMSINumber", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
                        af.SetField("Country code MMSI no", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
                        af.SetField("TransmittedCallSign", MyEPIRBdatadefinition406.stMaritimeRCS + MyEPIRBdatadefinition406.stMaritmeSerial + MyEPIRBdatadefinition406.stAircraftInfo);
                        af.SetField("HEX code", MyEPIRBdatadefinition406.stHEXID);

                        af.SetField("TransmittedMMSI-2", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
                        af.SetField("MMSINumber-2", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
                        af.SetField("Country code MMSI no-2", MyEPIRBdatadefinition406.stCountryCode + MyEPIRBdatadefinition406.stMaritimeMMSI + MyEPIRBdatadefinition406.stMaritimeID);
                        af.SetField("TransmittedCallSign-2", MyEPIRBdatadefinition406.stMaritimeRCS + MyEPIRBdatadefinition406.stMaritmeSerial + MyEPIRBdatadefinition406.stAircraftInfo);
                        // The AIS MMSI is only added in front of the HEX ID when it has 9 or more
                        // digits, so an unset 0 is not printed.
                        if (((long)(MyEPIRBdatadefinition406.AIS_MMSI_Number)).ToString().Length > 8)
                        {
                            af.SetField("HEX code-2", MyEPIRBdatadefinition406.AIS_MMSI_Number.ToString() + " / " + MyEPIRBdatadefinition406.stHEXID);
                        }
                        else
                        {
                            af.SetField("HEX code-2", MyEPIRBdatadefinition406.stHEXID);
                        }

                        af.SetField("Frequency measured kHz-2", MyEPIRBdatadefinition406.st406MHzFrq + " kHz");
                        af.SetField("Frequency measured kHz", MyEPIRBdatadefinition406.st406MHzFrq + " kHz");

                        af.SetField("TestBoxID", "Measurement made by " + lblTestBoxSerial.Text + ". " + labelCalibrateDue.Text);
                        af.SetField("Zensavio MK II GMDSS Testbox", lblTestBoxSerial.Text + ". " + labelCalibrateDue.Text);

                        af.SetField("MMSIMaritime user protocol", MyEPIRBdatadefinition406.stMaritimeMMSI);
                        af.SetField("Call signMaritime user protocol", MyEPIRBdatadefinition406.stMaritimeRCS);
                        af.SetField("SerializedMaritime user protocol", MyEPIRBdatadefinition406.stMaritimeID);
                        af.SetField("Inmarsat EMaritime user protocol", MyEPIRBdatadefinition406.stMaritmeInmarsat);

                        // This picks the dropdown entry from the first identity with more than one
                        // character. If none qualifies, the template default stays.
                        if (MyEPIRBdatadefinition406.stMaritimeMMSI.Length > 1)
                        {
                            af.SetField("DropdownEPIRBMethod", "MMSI nr");
                        }
                        else if (MyEPIRBdatadefinition406.stMaritimeRCS.Length > 1)
                        {
                            af.SetField("DropdownEPIRBMethod", "Call sign");
                        }
                        else if (MyEPIRBdatadefinition406.stMaritimeID.Length > 1)
                        {
                            af.SetField("DropdownEPIRBMethod", "Serial protocol");
                        }

                        af.SetField("Date of test", MyEPIRBdatadefinition406.TestTime.ToShortDateString());
                        af.SetField("EPFREQ", MyEPIRBdatadefinition406.st406band);

                        if (MyEPIRBdatadefinition406.stRLSFunction == "RLS Location Protocol")
                        {
                            af.SetField("DropdownRLSEnable", "Yes");
                        }
                        else
                        {
                            af.SetField("DropdownRLSEnable", "N/A");
                        }

                        // A decoded 121.5 MHz frequency is at least seven characters, for example
                        // "121,500". Shorter or empty means no 121.5 record was seen, and those
                        // fields stay blank.
                        if ((MyEPIRBdatadefinition406.st121MHzFrq.Length > 6))
                        {
                            af.SetField("Fre121-Y-Check", "Yes");
                            af.SetField("Fre121-Y", "X");
                            af.SetField("Fre121-Y-2", "X");
                            af.SetField("Frequency121MHz", MyEPIRBdatadefinition406.st121MHzFrq + " kHz");
                            af.SetField("Frequency121MHz-2", MyEPIRBdatadefinition406.st121MHzFrq + " kHz");
                        }

                        af.SetField("FREQUENCY", MyEPIRBdatadefinition406.st406MHzFrq + " kHz");
                        af.SetField("LEVEL", MyEPIRBdatadefinition406.st406MHzLevel);
                        if (MyEPIRBdatadefinition406.intBCH_Check == 1)
                        {
                            af.SetField("BCHCHECK", "BCH code check ok");
                        }
                        else
                        {
                            af.SetField("BCHCHECK", "BCH code check failed");
                        }

                        af.SetField("MESSAGEFORMAT", MyEPIRBdatadefinition406.stMessageFormat);
                        af.SetField("MESSAGEPROTOCOL", MyEPIRBdatadefinition406.stProtocol);
                        af.SetField("MESSAGEPROTOCOL-2", MyEPIRBdatadefinition406.stProtocol);
                        af.SetField("COUNTRYCODE", MyEPIRBdatadefinition406.stCountryCode);
                        af.SetField("HEXMESSAGE", MyEPIRBdatadefinition406.stHEXMESSAGE);
                        af.SetField("HEXID", MyEPIRBdatadefinition406.stHEXID);
                        af.SetField("DECODED", MyEPIRBdatadefinition406.stDecodedMessage);

                        af.SetField("NAVIGATIONTYPE", MyEPIRBdatadefinition406.stNavigationType);
                        af.SetField("DECODED", MyEPIRBdatadefinition406.stDecodedMessage);

                        if (MyEPIRBdatadefinition406.stRLSProvider.Length > 10)
                        {
                            af.SetField("NATUREOFDISTRESSINDICATION", MyEPIRBdatadefinition406.stRLSProvider);
                        }
                        else
                        {
                            af.SetField("NATUREOFDISTRESSINDICATION", MyEPIRBdatadefinition406.stGetNatureOfDistressIndication);
                        }
                        af.SetField("POSITION", MyEPIRBdatadefinition406.stPosition);
                        af.SetField("AUXDEVICE", MyEPIRBdatadefinition406.stAUXType);
                        af.SetField("TIMESTAMP", MyEPIRBdatadefinition406.TestTime.ToLongTimeString() + " " + MyEPIRBdatadefinition406.TestTime.ToShortDateString());


                        af.SetField("Enter USER ID", (MyEPIRBdatadefinition406.AIS_MMSI_Number).ToString());



                        // The combined position lines take latitude from MyEPIRBdatadefinition and
                        // longitude and accuracy from AISFix_DataDefinitions. Both were copied
                        // from the same AIS fix above, so they match only when that copy took
                        // place.
                        if ((MyAISDecodeFunctions.LatitudeConversion(MyEPIRBdatadefinition.PositionLatitude) == "NA") &&
                    (MyAISDecodeFunctions.LongitudeConversion(MyEPIRBdatadefinition.PositionLongitude) == "NA"))
                        {
                            af.SetField("TextBoxShipPositionWithAccuracy", MyAISDecodeFunctions.PositionAccuracyText(MyEPIRBdatadefinition.PositionalAccuracy));
                            af.SetField("TextBoxShipPosition", "NA");
                        }
                        else
                        {
                            af.SetField("TextBoxShipPositionWithAccuracy",
                                MyAISDecodeFunctions.LatitudeConversion(MyEPIRBdatadefinition.PositionLatitude) + " " +
                                MyAISDecodeFunctions.LongitudeConversion(AISFix_DataDefinitions.PositionLongitude) + " " +
                                MyAISDecodeFunctions.PositionAccuracyText(AISFix_DataDefinitions.PositionalAccuracy));

                            af.SetField("TextBoxShipPosition",
                                MyAISDecodeFunctions.LatitudeConversion(MyEPIRBdatadefinition.PositionLatitude) + " " +
                                MyAISDecodeFunctions.LongitudeConversion(AISFix_DataDefinitions.PositionLongitude));
                        }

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
                        // This value is overwritten below. Only the last SetField for a field name
                        // ends up in the PDF.
                        af.SetField("TextBoxNavigationalStatus", MyEPIRBdatadefinition.iNavigationalStatus + " - " + this.pAIS_Decode.NavigationalStatusText(MyEPIRBdatadefinition.iNavigationalStatus));

                        // Status 14 is shown as active, 15 as under test, and anything else as
                        // "NA".
                        string stNavStatus = "NA";
                        if (AISFix_DataDefinitions.iNavigationalStatus == 14)
                        {
                            stNavStatus = "active";
                        }
                        else if (AISFix_DataDefinitions.iNavigationalStatus == 15)
                        {
                            stNavStatus = "under test";
                        }

                        if (stNavStatus == "NA")
                        {
                            af.SetField("TextBoxNavigationalStatus", stNavStatus);
                        }
                        else
                        {
                            af.SetField("TextBoxNavigationalStatus", AISFix_DataDefinitions.iNavigationalStatus + " - EPIRB-AIS " + stNavStatus);
                        }

                        af.SetField("TextBoxShortSafetyRelatedMessages", MyEPIRBdatadefinition.Message_14_Text);
                        af.SetField("TextBoxFrequencyMeasurementAISChannel1", MyAISDecodeFunctions.Freq_To_Text(MyEPIRBdatadefinition.AIS1_Frequency));
                        af.SetField("TextBoxFrequencyMeasurementAISChannel2", MyAISDecodeFunctions.Freq_To_Text(MyEPIRBdatadefinition.AIS2_Frequency));

                        af.SetField("TBSERIAL", lblTestBoxSerial.Text);

                        // Everything after the first 15 characters of the label is taken as the
                        // due date. Shorter text leaves the field empty.
                        if (labelCalibrateDue.Text.Length > 15)
                        {
                            af.SetField("TBCALIBRATIONDUE", labelCalibrateDue.Text.Substring(15, labelCalibrateDue.Text.Length - 15));
                        }

                        stamper.FormFlattening = false; // used if you want to make the viewers not able to edit the pdf
                        // The stamper must be closed before the reader and before the file is
                        // opened. Closing it writes the filled PDF and releases the output stream.
                        stamper.Close();
                        reader.Close();

                        // This opens the report with the program Windows associates with PDF
                        // files.
                        Process.Start(stFileOut);
                    }


                    catch (IOException)
                    {
                        // An empty destination is reported separately. Any other IOException is
                        // reported as the file being in use or a bad path.
                        if (this.textBoxEPIRB_Destination.Text == "")
                        {
                            // The message box is placed at an offset from the form's top-left
                            // corner.
                            int intX = this.Left + 400;
                            int intY = this.Top + 200;
                            MessageBoxV1 MyMessageBox = new MessageBoxV1(intX, intY, "Destination not specified!", "Zensavio PC Report Error");
                        }
                        else
                        {
                            int intX = this.Left + 400;
                            int intY = this.Top + 200;
                            MessageBoxV1 MyMessageBox = new MessageBoxV1(intX, intY, "Output File in use or destination text incorrect.", "Zensavio PC Report Error");
                        }

                    }
                }
            }
        }
    }
}
