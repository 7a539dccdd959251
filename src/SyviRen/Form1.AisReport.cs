/*
 * Builds an AIS transponder test report for the unit group selected in listBoxUnitGroup, using the
 * raw record strings held in listBoxRecords. It walks that group's range of records and passes
 * each one to pAIS_Decode according to its two-character prefix. The fields of each decoded
 * message type are merged into one accumulated AisDataDefinition, together with TX-check and
 * DSC/VTS data that count only when they match the unit or MMSI already gathered. The merged
 * values then feed up to three outputs chosen by iReportType: a filled PDF form built from the
 * template file, a listing of form field names and values, and a readable summary in textBox1.
 * Limit boxes and the test-box labels supply the pass/fail ticks and remarks, and file or
 * number-format failures end in a MessageBoxV1 instead of an exception.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Globalization;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text;
using System.Diagnostics;
using System.Drawing.Printing;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// iReportType picks the output. 2 writes the PDF from the template in textBoxTemplate and
        /// opens it. 3 writes field name/value lines into textBox1. Any value up to 2 also appends
        /// the readable summary, so 2 produces both the PDF and the summary. Other values only run
        /// the decode pass, the file-name update and the file checks. Nothing happens unless a unit
        /// group is selected. pAIS_Decode must already exist, because every record goes through it
        /// and its Aisdatadefinition is read back after each decode.
        /// </summary>
        private void Generate_AIS_Report(int iReportType)
        {
            // MyAisdatadefinition is the decoder's own data set, and each Decode_* call below overwrites
            // it. compound keeps values across records, so each record only adds or replaces the
            // fields its message type carries.
            BusinessLayer.AisDataDefinition MyAisdatadefinition = pAIS_Decode.Aisdatadefinition;
            // compound is a fresh object owned by this call, so nothing merged here outlives the
            // method; each report starts from the values Clear_All_Info gives it.
            BusinessLayer.AisDataDefinition compound = new BusinessLayer.AisDataDefinition();
            // DecodeFunctions is used only after the loop, to turn raw values into report text and
            // to run the Yes/No limit checks; all decoding of record strings goes through
            // pAIS_Decode instead.
            BusinessLayer.AISDecodeFunctions DecodeFunctions = new BusinessLayer.AISDecodeFunctions();

            // Many later tests read fields that no record may set, such as
            // Message_14_Text.Contains, Message_12_Text.Length, ImoNo or ShipDraught, so the
            // report relies on the starting values this call assigns when the group lacks the
            // matching message.
            compound.Clear_All_Info();                  // Clear all ship info to prepare fresh data

            // Do not show any report files or text in the list box
            listBoxOutput.Items.Clear();
            // listBoxOutput is cleared again after the loop and is not made visible anywhere in
            // this method, so it stays hidden after any report type.
            listBoxOutput.Visible = false;
            // textBox1 is hidden but its text is not cleared here. Type 3 replaces the text by
            // assigning Text, while the summary path only appends, so for types 1 and 2 the
            // summary follows whatever textBox1 already held.
            textBox1.Visible = false;
            // groupBoxSaveResult is shown again only at the end of the summary path (iReportType
            // up to 2), so a type 3 run or an aborted run leaves it hidden.
            groupBoxSaveResult.Visible = false;
            
            // Check for valid test sequence first.
            if ((listBoxUnitGroup.SelectedIndex > -1) && (listBoxUnitGroup_Index.Items.Count >= listBoxUnitGroup.SelectedIndex))
            {
                // listBoxUnitGroup_Index runs parallel to listBoxUnitGroup: item n holds, as text,
                // the index in listBoxRecords of the first record of group n. Selecting the same
                // position here lets SelectedItem give that start index.
                listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup.SelectedIndex;

                // int.Parse with NumberStyles.Integer throws FormatException on text that is not a
                // whole number. This parse sits outside the try block below, so such an item is
                // not handled by its FormatException catch.
                int iStart = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString(), NumberStyles.Integer);
                // iEnd is exclusive: the loop stops before it, so it is the first record of the
                // next group or the record count.
                int iEnd = 0;

                // The group's end is the next group's start. For example, with index items "0",
                // "14" and "30", choosing group 1 gives iStart 14 and iEnd 30, so records 14 to 29
                // are read.
                if (listBoxUnitGroup_Index.SelectedIndex < listBoxUnitGroup_Index.Items.Count - 1)
                {
                    // Moving the index selection forward is only a way to read the next item, and
                    // it leaves listBoxUnitGroup_Index selected one past the chosen group.
                    listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup_Index.SelectedIndex + 1;
                    iEnd = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString(), NumberStyles.Integer);
                }
                else
                {
                    // The last group has no following start index, so it runs to the end of
                    // listBoxRecords. With the example items and 45 records, group 2 reads records
                    // 30 to 44.
                    iEnd = listBoxRecords.Items.Count;
                }

                // Records are merged in list order, and each record overwrites the fields it
                // carries, so the report shows the last value seen for each field in the group. If
                // iStart is not below iEnd, the loop does nothing and the report is built from the
                // cleared values alone.
                for (int x = iStart; x < iEnd; x++)
                {
                    // The record is read back through SelectedItem, so each record in turn becomes
                    // the visible selection, and the last record of the range stays selected
                    // afterwards.
                    listBoxRecords.SelectedIndex = x;

                    // Records starting with "35" or "36" go to the AIS decoder. Substring(0, 2)
                    // needs every record string to be at least two characters long, and the "49"
                    // test below needs four, so shorter items throw outside any handler here.
                    if ((listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "35") || (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "36"))
                    {
                        // Decode Data for use in report...
                        try //04
                        {
                            // Decode_AIS_String overwrites MyAisdatadefinition, which is the
                            // decoder's own data set, so everything below reads the just-decoded
                            // record and copies only the wanted parts into compound before the
                            // next call replaces them.
                            pAIS_Decode.Decode_AIS_String(listBoxRecords.SelectedItem.ToString());

                            // 17.12.2008 - Added
                            if (compound.StartTestTime.Year.ToString() == "1")
                            {
                                // Year 1 is what an unset DateTime holds, so only the first
                                // decoded record whose start time is still at year 1 sets
                                // StartTestTime, and later records in the group leave it alone.
                                // The summary prints it as the test's Date/Time.
                                compound.StartTestTime = MyAisdatadefinition.AISMsg_TestTime;
                            }

                            // The two masks together keep only the low four bits, because 0x1f &
                            // 0x0f is 0x0f. For example, a unit value of 0x37 becomes 0x17 and
                            // then 0x07, so compound stores 7. The TX-check branch below compares
                            // against this stored value.
                            compound.AIS_Unit_No = (MyAisdatadefinition.AIS_Unit_No & 0x1f) & 0x0f;

                            // Common info to all message types found below
                            if ((MyAisdatadefinition.AIS_Msg_Type == 1) || (MyAisdatadefinition.AIS_Msg_Type == 2) || (MyAisdatadefinition.AIS_Msg_Type == 3))
                            {
                                // Each branch sets AIS_Msg_Type, so after the loop
                                // compound.AIS_Msg_Type is the type of the last record that
                                // matched a branch. The summary uses it to choose between the ship
                                // layout and the AtoN (type 21) layout.
                                compound.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                compound.iNavigationalStatus = MyAisdatadefinition.iNavigationalStatus;
                                compound.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                // RateOfTurn, SpeedOverGround, CourseOverGround and TrueHeading
                                // are set only in this branch. The report compares them against
                                // 128, 1023, 3600 and 511 to decide on NA, so without a type 1 to
                                // 3 record they keep their cleared values.
                                compound.RateOfTurn = MyAisdatadefinition.RateOfTurn;
                                compound.SpeedOverGround = MyAisdatadefinition.SpeedOverGround;
                                compound.PositionalAccuracy = MyAisdatadefinition.PositionalAccuracy;
                                // Position is written by types 1 to 3, 4, 11 and 21, so the
                                // position in the report comes from whichever of those records
                                // came last in the group.
                                compound.PositionLongitude = MyAisdatadefinition.PositionLongitude;
                                compound.PositionLatitude = MyAisdatadefinition.PositionLatitude;
                                compound.CourseOverGround = MyAisdatadefinition.CourseOverGround;
                                compound.TrueHeading = MyAisdatadefinition.TrueHeading;
                                compound.TimeStamp = MyAisdatadefinition.TimeStamp;
                                compound.SpecialManoeuvreindicator = MyAisdatadefinition.SpecialManoeuvreindicator;
                                compound.RAIM_flag = MyAisdatadefinition.RAIM_flag;
                                compound.CommunicationState = MyAisdatadefinition.CommunicationState;

                            }
                            else if ((MyAisdatadefinition.AIS_Msg_Type == 4) || (MyAisdatadefinition.AIS_Msg_Type == 11))
                            {
                                // This type contains UTC & data
                                compound.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                // Types 4 and 11 are the only source of UTC_Date and UTC_Time. The
                                // report treats a UTC_Date of "NA" or "" as having no time, so a
                                // group without such a record ends up on the NA or empty path.
                                compound.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                compound.UTC_Date = MyAisdatadefinition.UTC_Date;
                                compound.UTC_Time = MyAisdatadefinition.UTC_Time;
                                compound.PositionalAccuracy = MyAisdatadefinition.PositionalAccuracy;
                                compound.PositionLongitude = MyAisdatadefinition.PositionLongitude;
                                compound.PositionLatitude = MyAisdatadefinition.PositionLatitude;
                                compound.TypeOfElectronicPositionDevice = MyAisdatadefinition.TypeOfElectronicPositionDevice;
                                compound.RAIM_flag = MyAisdatadefinition.RAIM_flag;
                            }
                            else if (MyAisdatadefinition.AIS_Msg_Type == 5)
                            {
                                // Additional info available in this message type. No observation space in individual ship field since this info gives name of object
                                compound.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                // Type 5 is the only message here that sets ImoNo,
                                // EstimateTimeOfArrival, ShipDraught and Destination, so the IMO,
                                // draught and destination/ETA parts of the report rely on one type
                                // 5 record being in the group.
                                compound.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                compound.ImoNo = MyAisdatadefinition.ImoNo;
                                compound.CallSign = MyAisdatadefinition.CallSign;
                                // ShipName and CallSign are also set by type 24. Whichever of
                                // those records comes last decides the name and call sign that the
                                // header and tick boxes use.
                                compound.ShipName = MyAisdatadefinition.ShipName;
                                compound.ShipType = MyAisdatadefinition.ShipType;
                                compound.stShipType = MyAisdatadefinition.stShipType;
                                compound.stShipCargo = MyAisdatadefinition.stShipCargo;
                                compound.ShipDimensionA = MyAisdatadefinition.ShipDimensionA;
                                compound.ShipDimensionB = MyAisdatadefinition.ShipDimensionB;
                                compound.ShipDimensionC = MyAisdatadefinition.ShipDimensionC;
                                compound.ShipDimensionD = MyAisdatadefinition.ShipDimensionD;
                                compound.ShipsLength = MyAisdatadefinition.ShipsLength;
                                compound.ShipsBeam = MyAisdatadefinition.ShipsBeam;
                                compound.TypeOfElectronicPositionDevice = MyAisdatadefinition.TypeOfElectronicPositionDevice;
                                compound.EstimateTimeOfArrival = MyAisdatadefinition.EstimateTimeOfArrival;
                                compound.ShipDraught = MyAisdatadefinition.ShipDraught;
                                compound.Destination = MyAisdatadefinition.Destination;
                            }
                            else if (MyAisdatadefinition.AIS_Msg_Type == 12)
                            {
                                // Extra message id.
                                compound.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                // Only the latest type 12 text and its DestinationID are kept. The
                                // report later prefers a type 12 text over a type 14 text when it
                                // fills the short safety message field.
                                compound.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                compound.Message_12_Text = MyAisdatadefinition.Message_12_Text;

                                compound.DestinationID = MyAisdatadefinition.DestinationID;
                                
                            }
                            else if (MyAisdatadefinition.AIS_Msg_Type == 14)
                            {
                                // Text data to display in for safety to ships 
                                compound.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                // Type 14 text handling depends on what compound already holds, so
                                // the order of records in the group changes the result.
                                compound.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                // Do not overwrite an SART messages from the EPIRB-AIS or the EPIRB-AIS message.
                                if (compound.Message_14_Text.Contains("EPIRB"))
                                {
                                    // The reset keeps joined texts short. For example, if compound
                                    // holds "EPIRB-AIS TEST" (14 characters) and "SART TEST"
                                    // arrives, the text becomes "EPIRB-AIS TEST / SART TEST" (26
                                    // characters). A further type 14 record then exceeds 25
                                    // characters, so the text is reset to "" and becomes " / "
                                    // plus the new text.
                                    if (compound.Message_14_Text.Length > 25)
                                    {
                                        compound.Message_14_Text = "";
                                    }
                                    // When the held text came from the reset above, the result
                                    // starts with " / ". Because of this, the next
                                    // Contains("EPIRB") test depends only on whether the newest
                                    // text itself mentions EPIRB.
                                    compound.Message_14_Text = compound.Message_14_Text + " / " + MyAisdatadefinition.Message_14_Text;
                                    // Message_14_UID_Text keeps only the newest text appended
                                    // after an EPIRB text; the else branch clears it again.
                                    compound.Message_14_UID_Text = MyAisdatadefinition.Message_14_Text;
                                }
                                else
                                {
                                    // If no EPIRB text is held, the new text replaces the old one,
                                    // so of several plain type 14 records only the last survives.
                                    compound.Message_14_Text = MyAisdatadefinition.Message_14_Text;
                                    compound.Message_14_UID_Text = "";
                                }
                            }
                            else if (MyAisdatadefinition.AIS_Msg_Type == 8)
                            {
                                // Message 8 is inland AIS message.
                                compound.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                // The type 8 fields are copied whatever the application ID is, but
                                // the summary prints its inland section only when intMsg8_APP_ID
                                // equals 12810.
                                compound.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                compound.stMsg8_ENI = MyAisdatadefinition.stMsg8_ENI;
                                compound.intMsg8_APP_ID = MyAisdatadefinition.intMsg8_APP_ID;
                                compound.intMsg8_Beam = MyAisdatadefinition.intMsg8_Beam;
                                compound.intMsg8_Draught = MyAisdatadefinition.intMsg8_Draught;
                                compound.intMsg8_HzCargo = MyAisdatadefinition.intMsg8_HzCargo;
                                compound.intMsg8_Length = MyAisdatadefinition.intMsg8_Length;
                                compound.intMsg8_Load = MyAisdatadefinition.intMsg8_Load;
                                compound.intMsg8_Quality = MyAisdatadefinition.intMsg8_Quality;
                                compound.intMsg8_Type = MyAisdatadefinition.intMsg8_Type;

                            }
                            else if (MyAisdatadefinition.AIS_Msg_Type == 21)
                            {
                                // Contents of message 21 
                                compound.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                // Type 21 fields are shown only in the summary's AtoN section, and
                                // only when the last matched record was type 21.
                                compound.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;
                                compound.AIS_Type_Of_Aton = MyAisdatadefinition.AIS_Type_Of_Aton;
                                compound.NameOfAton = MyAisdatadefinition.NameOfAton;
                                compound.PositionalAccuracy = MyAisdatadefinition.PositionalAccuracy;
                                compound.PositionLongitude = MyAisdatadefinition.PositionLongitude;
                                compound.PositionLatitude = MyAisdatadefinition.PositionLatitude;
                                // Dimensions A to D are shared with types 5 and 24, so the last of
                                // those records decides the GPS antenna location that the report
                                // prints.
                                compound.ShipDimensionA = MyAisdatadefinition.ShipDimensionA;
                                compound.ShipDimensionB = MyAisdatadefinition.ShipDimensionB;
                                compound.ShipDimensionC = MyAisdatadefinition.ShipDimensionC;
                                compound.ShipDimensionD = MyAisdatadefinition.ShipDimensionD;
                                compound.TypeOfElectronicPositionDevice = MyAisdatadefinition.TypeOfElectronicPositionDevice;            
                                compound.TimeStamp = MyAisdatadefinition.TimeStamp;
                                compound.intOff_Position_Indicator = MyAisdatadefinition.intOff_Position_Indicator;
                                compound.intAtoN_Status = MyAisdatadefinition.intAtoN_Status;
                                compound.RAIM_flag = MyAisdatadefinition.RAIM_flag;
                                compound.VirtualAtonFlag = MyAisdatadefinition.VirtualAtonFlag;
                                compound.AssignedModeFlag = MyAisdatadefinition.AssignedModeFlag;
                
                            }
                            else if (MyAisdatadefinition.AIS_Msg_Type == 24)
                            {
                                // Contents of message 24
                                compound.AIS_Msg_Type = MyAisdatadefinition.AIS_Msg_Type;
                                // Type 24 records come in two kinds, and this branch tells them
                                // apart by whether the decoder filled ShipName.
                                compound.AIS_MMSI_Number = MyAisdatadefinition.AIS_MMSI_Number;

                                // This is using 10-bit, text 6 bits format Two different types 
                                if (MyAisdatadefinition.ShipName != "")
                                {
                                    // A record that carries a name updates only ShipName and
                                    // leaves call sign, dimensions and type as earlier records
                                    // left them.
                                    compound.ShipName = MyAisdatadefinition.ShipName;

                                }
                                else
                                {
                                    // An empty CallSign does not erase a call sign already taken
                                    // from a type 5 or earlier type 24 record.
                                    if (MyAisdatadefinition.CallSign != "")
                                    {
                                        compound.CallSign = MyAisdatadefinition.CallSign;
                                    }
                                    // VendorID is set only here; the summary prints it only when
                                    // the last matched record was type 24.
                                    compound.VendorID = MyAisdatadefinition.VendorID;
                                    compound.ShipDimensionA = MyAisdatadefinition.ShipDimensionA;
                                    compound.ShipDimensionB = MyAisdatadefinition.ShipDimensionB;
                                    compound.ShipDimensionC = MyAisdatadefinition.ShipDimensionC;
                                    compound.ShipDimensionD = MyAisdatadefinition.ShipDimensionD;
                                    compound.ShipsBeam = MyAisdatadefinition.ShipsBeam;
                                    compound.ShipsLength = MyAisdatadefinition.ShipsLength;
                                    // ShipType, stShipType and stShipCargo from this record
                                    // replace any type 5 values, so the later record in the group
                                    // wins.
                                    compound.ShipType = MyAisdatadefinition.ShipType;
                                    compound.stShipType = MyAisdatadefinition.stShipType;
                                    compound.stShipCargo = MyAisdatadefinition.stShipCargo;
                                }
                            }

                            // Generate the spectrum measurements in common part. 
                            if (MyAisdatadefinition.AIS1_Frequency > 0)                       // Insert valid frequency for AIS 1
                            {
                                // Spectrum readings are copied for every decoded record, even one
                                // whose message type matched no branch above. Because of the
                                // else-if, a record with a positive AIS1 frequency never updates
                                // AIS2, and only readings above zero overwrite earlier ones.
                                compound.AIS1_Frequency = MyAisdatadefinition.AIS1_Frequency;
                                compound.AIS1_Level = MyAisdatadefinition.AIS1_Level;
                                if (MyAisdatadefinition.AIS1_Forward > 0)                      // Power data for AIS 1
                                {
                                    // Forward and reverse power are copied only when forward is
                                    // above zero, so a record with a frequency but no power
                                    // reading keeps the previous power values for that channel.
                                    compound.AIS1_Forward = MyAisdatadefinition.AIS1_Forward;
                                    compound.AIS1_Reverse = MyAisdatadefinition.AIS1_Reverse;
                                }
                            }
                            else if (MyAisdatadefinition.AIS2_Frequency > 0)                 // insert valid frequency for AIS 2
                            {
                                // AIS2 data is taken only from records whose AIS1 frequency is not
                                // above zero.
                                compound.AIS2_Frequency = MyAisdatadefinition.AIS2_Frequency;
                                compound.AIS2_Level = MyAisdatadefinition.AIS2_Level;
                                if (MyAisdatadefinition.AIS2_Forward > 0)                      // Power data for AIS 2
                                {
                                    compound.AIS2_Forward = MyAisdatadefinition.AIS2_Forward;
                                    compound.AIS2_Reverse = MyAisdatadefinition.AIS2_Reverse;
                                }
                            }


                        } catch (IOException) //04
                        {
                            // Only IOException is caught here, and the loop then goes on with the
                            // next record; other exception types leave the method. The message
                            // gives the loop index x, which is the record's position in
                            // listBoxRecords.
                            MessageBox.Show("Error in decoding index x = " + x.ToString()); //05
                        }
                    } // End 35, 36
                    else if ((listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "49") && (listBoxRecords.SelectedItem.ToString().Substring(2, 2) == "31"))
                    {
                        // Copy the TX check info if available
                        int iAISInfo;
                        // A record whose first two characters are "49" and next two are "31"
                        // carries TX-check data. It is decoded into the same shared
                        // MyAisdatadefinition, so the AIS fields from the previous record are no
                        // longer available in it.
                        pAIS_Decode.Decode_TX_CHECK_String(listBoxRecords.SelectedItem.ToString());
                        // The 0x1f mask keeps the low five bits. These are compared with
                        // compound.AIS_Unit_No, which the AIS branch stored with only four bits.
                        iAISInfo = MyAisdatadefinition.AIS_Unit_No & 0x1f;

                        // The TX-check data is accepted only when the masked value differs from
                        // the stored unit number. For example, with compound holding 3 and a
                        // TX-check value of 0x13, iAISInfo is 19, which differs, so the enable
                        // test below runs. A TX-check value of 0x03 equals 3, so it is skipped.
                        if (iAISInfo != compound.AIS_Unit_No)
                        {
                            // Bits 4 to 7 hold the indicator. (0x13 & 0xf0) >> 4 gives 1, and the
                            // data is used only if that equals the eENABLE value.
                            if (((MyAisdatadefinition.AIS_Unit_No & 0xf0) >> 4) == (int)BusinessLayer.AISDecodeFunctions.TX_CHECK_INDICATOR.eENABLE)
                            {
                                // The full, unmasked value is stored here, so AIS_Unit_No can then
                                // carry the indicator bits. This is why the output file name masks
                                // it again with 0x0f, while the summary line prints it as stored.
                                // A later AIS record masks it back to four bits.
                                compound.AIS_Unit_No = MyAisdatadefinition.AIS_Unit_No;
                                // iSimulateShipStatus is set only here. All the AIS simulate tick
                                // boxes, and the summary's virtual-vessel line, come from it.
                                compound.iSimulateShipStatus = MyAisdatadefinition.iSimulateShipStatus;
                            }
                        }
                    }
                    // This is a separate if, not else-if, but the prefixes cannot overlap, so a
                    // record matches at most one of the three paths. Records with any other prefix
                    // are skipped.
                    if (listBoxRecords.SelectedItem.ToString().Substring(0, 2) == "07")
                    {
                        // Copy the VTS info if available
                        pAIS_Decode.Decode_DSC_String(listBoxRecords.SelectedItem.ToString());

                        // The DSC data is kept only for category 103 with a DSC MMSI whose value
                        // divided by 10 equals the ship's MMSI. For example, 2191234560 / 10 gives
                        // 219123456. The test compares against the MMSI merged so far, so a DSC
                        // record that comes before any AIS record carrying that MMSI does not
                        // match.
                        if ((MyAisdatadefinition.iVTSCategory == 103) && ((long)(MyAisdatadefinition.ui64DSCMMSI / 10) == compound.AIS_MMSI_Number))
                        {
                            compound.ui64DSCMMSI = MyAisdatadefinition.ui64DSCMMSI;
                            compound.iVTSCommand = MyAisdatadefinition.iVTSCommand;
                            compound.iVTSCategory = MyAisdatadefinition.iVTSCategory;
                            // The channel 70 frequency and power are taken only together with a
                            // matching DSC record. Without one they keep their cleared values, and
                            // GetVTS_MMSI_NoText drives the NA handling later.
                            compound.CH_70_Frequency = MyAisdatadefinition.CH_70_Frequency;
                            compound.CH70_Forward = MyAisdatadefinition.CH70_Forward;
                            compound.CH70_Reverse = MyAisdatadefinition.CH70_Reverse;
                        }
                    }
                } // Loop records

                // This clears the list once more after the loop. The list stays hidden, since it
                // was hidden at the start.
                listBoxOutput.Items.Clear();

                // The template path is read as typed; the File.Exists test below only matters for
                // type 2.
                string sReportFile = textBoxTemplate.Text;
                // The default name is the MMSI and the four-bit unit number, for example
                // 219123456_3.pdf. Masking with 0x0f removes indicator bits a TX-check record may
                // have put into AIS_Unit_No.
                string sOutputFile = compound.AIS_MMSI_Number.ToString() + "_" + (compound.AIS_Unit_No & 0x0f).ToString() + ".pdf";
                // The default name replaces the user's file name when the box holds fewer than 4
                // characters or when type 1 is chosen. Otherwise a typed name is kept.
                if ((textBoxFileName.Text.Length < 4) || (iReportType == 1))
                {
                    textBoxFileName.Text = sOutputFile;
                }

                if (textBoxDestinationDir.Text.Length > 4)
                {
                    // The destination directory is used only when its text is longer than 4
                    // characters. Otherwise sOutputFile stays the bare default name, which
                    // File.Open and FileStream resolve against the current directory, and
                    // textBoxFileName is not used.
                    sOutputFile = textBoxDestinationDir.Text + @"\" + textBoxFileName.Text;
                }

                // A template is needed only for type 2. Types 1 and 3 continue even if the file is
                // missing, because they never read it.
                if ((File.Exists(sReportFile)) || (iReportType != 2))
                {
                    // stream is used only for the lock test and is closed right after it.
                    FileStream stream;
                    try
                    {
                        // Check against Locked file
                        if (iReportType == 2)  // Generate PDF report for file name in use.
                        {
                            // Check that the destination file can be opened and not used
                            stream = File.Open(sOutputFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None); // 08
                            // File.Open with FileShare.None throws IOException when another
                            // process holds the output file open, which sends control to the
                            // IOException catch before the template is touched. OpenOrCreate
                            // creates an empty file if none exists, and the FileMode.Create below
                            // truncates it again.
                            stream.Close();
                            // Create pdf file from the input template



                            PdfReader theReader = new PdfReader(sReportFile);
                            // FileMode.Create overwrites any earlier report of the same name.
                            FileStream theOutput = new FileStream(sOutputFile, FileMode.Create);
                            // PdfStamper copies the template read by theReader into theOutput, and
                            // the field changes below are applied to that copy only; the template
                            // file itself is not changed.
                            PdfStamper theStamper = new PdfStamper(theReader, theOutput);

                            // Field names must match the template's form fields. For a name the
                            // template does not define, iTextSharp's SetField returns false and
                            // changes nothing, so templates with different field sets can share
                            // this one list of calls.
                            AcroFields theFields = theStamper.AcroFields;

                            // Disable measurement data if checkbox is false
                            bool bMeasurements = checkBoxShowMeasurements.Checked;

                            // GetField returns null for a field the template lacks. A template
                            // that has this field always gets measurement text, whatever
                            // checkBoxShowMeasurements says.
                            if (theFields.GetField("TextBoxLloydReportNumber") != null)
                            {
                                bMeasurements = true;
                            }

                            // The main header is a fixed string, so it does not depend on any
                            // decoded data.
                            theFields.SetField("TextBoxMainHeader", "Velratro A/S report 1252");
                            // The combined header puts name and call sign around " / ", for
                            // example "NAME / CALL", and gives just " / " when both are empty.
                            theFields.SetField("TextBoxHeaderVesselNameOrCallSign", (compound.ShipName + " / " + compound.CallSign).ToString());
                            theFields.SetField("TextBoxHeaderVesselName", (compound.ShipName).ToString());
                            theFields.SetField("TextBoxHeaderVesselCallSign", (compound.CallSign).ToString());
                            theFields.SetField("TextBoxHeaderMMSINumber", (compound.AIS_MMSI_Number).ToString());
                            theFields.SetField("TextBoxHeaderIMONumber", (compound.ImoNo).ToString());
                            // The form field named "5" also receives the IMO number, beside the
                            // named IMO header field.
                            theFields.SetField("5", (compound.ImoNo).ToString());
                            theFields.SetField("TextBoxMMSINumber", (compound.AIS_MMSI_Number).ToString());
                            // Both fields were just set to the same MMSI text, so this compares
                            // equal whenever the template has both. If it has neither, both reads
                            // give null and the test is also true, so "Yes" is chosen.
                            if (theFields.GetField("TextBoxHeaderMMSINumber") == theFields.GetField("TextBoxMMSINumber"))
                            {
                                theFields.SetField("DropdownMMSINumber", "Yes");                            // Select check box 
                            }
                            else
                            {
                                theFields.SetField("DropdownMMSINumber", "No");                            // Deselect check box 
                            }
                            // An MMSI of more than 8 digits, such as 219123456, ticks the box and
                            // forces DropdownMMSINumber to "Yes" even if the comparison above
                            // chose "No".
                            if (compound.AIS_MMSI_Number.ToString().Length > 8)
                            {
                                // The combo fields use the leading spaces to tell the states
                                // apart: "X" for Yes, " X" for No and "  X" for NA, as the
                                // Dropdown values set next to them show throughout this method.
                                theFields.SetField("comboMMSI", "X");                            // Select tick box 
                                theFields.SetField("DropdownMMSINumber", "Yes");                            // Select tick box 
                            }
                            else
                            {
                                theFields.SetField("comboMMSI", " X");                            // Select tick box 
                            }

                            if (bMeasurements == false)
                            {
                                // The MMSI box is blanked only after the comparison above has read
                                // it, so the Yes/No tick still reflects the MMSI even when
                                // measurements are hidden.
                                theFields.SetField("TextBoxMMSINumber", "");
                            }

                            theFields.SetField("TextBoxIMONumber", (compound.ImoNo).ToString());
                            // The IMO counts as present when its text is longer than 4 characters.
                            // For example, 9074729 gives Yes, while a value of 0 prints as "0" and
                            // gives No.
                            if (compound.ImoNo.ToString().Length > 4)
                            {
                                theFields.SetField("DropdownIMONumber", "Yes");                            // Select tick box 
                                theFields.SetField("comboIMO", "X");                            // Select tick box 
                            }
                            else
                            {
                                theFields.SetField("DropdownIMONumber", "No");                            // Deselect tick box 
                                theFields.SetField("comboIMO", " X");                            // Select tick box 
                            }

                            if (bMeasurements == false)
                            {
                                theFields.SetField("TextBoxIMONumber", "");
                            }
                            if (bMeasurements == true)
                            {
                                // Unlike the MMSI and IMO boxes, which are set and then blanked,
                                // the call sign and ship name boxes are only written when
                                // measurements are shown, so a hidden run leaves the template's
                                // own text in them.
                                theFields.SetField("TextBoxRadioCallSign", compound.CallSign.ToString());
                            }
                            // A call sign counts as present above 2 characters. Call sign and name
                            // are strings, and ToString on them returns the same text.
                            if (compound.CallSign.ToString().Length > 2)
                            {
                                theFields.SetField("DropdownRadioCallSign", "Yes");                            // Select tick box 
                                theFields.SetField("comboCallSign", "X");                            // Select tick box 
                            }
                            else
                            {
                                theFields.SetField("DropdownRadioCallSign", "No");                         // Select tick box 
                                theFields.SetField("comboCallSign", " X");                            // Select tick box 
                            }

                            if (bMeasurements == true)
                            {
                                theFields.SetField("TextBoxNameOfShip", compound.ShipName.ToString());
                            }
                            // A ship name of 3 or more characters ticks Yes, and a shorter one
                            // ticks No.
                            if (compound.ShipName.ToString().Length > 2)
                            {
                                theFields.SetField("DropdownNameOfShip", "Yes");                            // Select tick box 
                                theFields.SetField("comboNameOfShip", "X");                            // Select tick box 
                            }
                            else
                            {
                                theFields.SetField("DropdownNameOfShip", "No");                            // Select tick box 
                                theFields.SetField("comboNameOfShip", " X");                            // Select tick box 
                            }

                            // Ship types of 999 and above take the NA path. The type number and
                            // its text are then not written even with measurements on.
                            if (compound.ShipType < 999)
                            {
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxTypeOfShip", compound.ShipType.ToString() + " - " + compound.stShipType.ToString());
                                }
                                theFields.SetField("DropdownTypeOfShip", "Yes");                            // Select tick box 
                                theFields.SetField("comboTypeOfShip", "X");                            // Select tick box                            
                            }
                            else
                            {
                                theFields.SetField("DropdownTypeOfShip", "NA");                            // Select tick box 
                                theFields.SetField("comboTypeOfShip", "  X");                            // Select tick box 
                            }
                            if (bMeasurements == true)
                            {
                                // ShipsLength is joined without ToString, which gives the same
                                // text, for example "120m  20m".
                                theFields.SetField("TextBoxShipLengthAndBeam", compound.ShipsLength + "m  " + compound.ShipsBeam.ToString() + "m");
                                // The four dimensions give the GPS antenna offsets, written once
                                // as a combined line and again one per field, so templates with
                                // either layout get filled.
                                theFields.SetField("TextBoxLocationOfGPSAntenna", "A: " + compound.ShipDimensionA.ToString() + "m B: " + compound.ShipDimensionB.ToString() + "m C: " + compound.ShipDimensionC.ToString() + "m D: " + compound.ShipDimensionD.ToString() + "m");
                                theFields.SetField("TextBoxLocationOfGPSAntennaA", compound.ShipDimensionA.ToString() + "m");
                                theFields.SetField("TextBoxLocationOfGPSAntennaB", compound.ShipDimensionB.ToString() + "m");
                                theFields.SetField("TextBoxLocationOfGPSAntennaC", compound.ShipDimensionC.ToString() + "m");
                                theFields.SetField("TextBoxLocationOfGPSAntennaD", compound.ShipDimensionD.ToString() + "m");
                                theFields.SetField("Internal AIS GPS Positioning SystemA", compound.ShipDimensionA.ToString() + "m");
                                theFields.SetField("Internal AIS GPS Positioning SystemB", compound.ShipDimensionB.ToString() + "m");
                                theFields.SetField("Internal AIS GPS Positioning SystemC", compound.ShipDimensionC.ToString() + "m");
                                theFields.SetField("Internal AIS GPS Positioning SystemD", compound.ShipDimensionD.ToString() + "m");
                                theFields.SetField("TextBoxShipLength", compound.ShipsLength.ToString() + "m");
                                theFields.SetField("TextBoxShipBeam", compound.ShipsBeam.ToString() + "m");
                            }

                            if (bMeasurements == true)
                            {
                                // DRAUGHTConversion is called again for the NA test below, so the
                                // text written and the tick chosen come from the same value.
                                theFields.SetField("TextBoxShipDraught", DecodeFunctions.DRAUGHTConversion(compound.ShipDraught));
                            }
                            if (DecodeFunctions.DRAUGHTConversion(compound.ShipDraught) == "NA")
                            {
                                theFields.SetField("DropdownShipDraught", "NA");                            // Select tick box 
                                theFields.SetField("comboShipDraught", "  X");                            // Select tick box 
                            }
                            else
                            {
                                theFields.SetField("DropdownShipDraught", "Yes");                            // Select tick box 
                                theFields.SetField("comboShipDraught", "X");                            // Select tick box 
                            }

                            if (bMeasurements == true)
                            {
                                theFields.SetField("TextBoxTypeOfCargo", compound.stShipCargo.ToString());
                            }
                            // Cargo text "NA" ticks NA. For any other text only the combo is
                            // ticked, and DropdownTypeOfCargo keeps the template's value.
                            if (compound.stShipCargo.ToString() == "NA")
                            {
                                theFields.SetField("DropdownTypeOfCargo", "NA");                            // Select tick box 
                                theFields.SetField("comboTypeOfCargo", "  X");                            // Select tick box 
                            }
                            else
                            {
                                theFields.SetField("comboTypeOfCargo", "X");                            // Select tick box 
                            }

                            // The position counts as not available only when both latitude and
                            // longitude convert to "NA". If just one does, the Yes path writes it
                            // together with the other.
                            if ((DecodeFunctions.LatitudeConversion(compound.PositionLatitude) == "NA") && (DecodeFunctions.LongitudeConversion(compound.PositionLongitude) == "NA"))
                            {
                                if (bMeasurements == true)
                                {
                                    // With no position, the accuracy text alone goes into the
                                    // combined position box.
                                    theFields.SetField("TextBoxShipPositionWithAccuracy", DecodeFunctions.PositionAccuracyText(compound.PositionalAccuracy));
                                }
                                theFields.SetField("DropdownShipPositionWithAccuracy", "NA");                            // Select CheckBox
                                theFields.SetField("DropdownShipPosition", "NA");                            // Select tick box 

                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxShipPosition", "NA");
                                }
                                theFields.SetField("comboShipPositionWithAccuracy", "  X");                            // Select tick box 
                            }
                            else
                            {
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxShipPositionWithAccuracy", DecodeFunctions.LatitudeConversion(compound.PositionLatitude) + "  " + DecodeFunctions.LongitudeConversion(compound.PositionLongitude) + "  " + DecodeFunctions.PositionAccuracyText(compound.PositionalAccuracy));
                                    theFields.SetField("TextBoxShipPosition", DecodeFunctions.LatitudeConversion(compound.PositionLatitude) + "  " + DecodeFunctions.LongitudeConversion(compound.PositionLongitude));
                                }
                                theFields.SetField("DropdownShipPositionWithAccuracy", "Yes");                            // Select tick box 
                                theFields.SetField("DropdownShipPosition", "Yes");                            // Select tick box 
                                theFields.SetField("CheckBoxShipPositionWithAccuracy", "Yes");                            // Select check box 
                                theFields.SetField("comboShipPositionWithAccuracy", "X");                            // Select tick box 
                            }
                            // The separate latitude and longitude boxes use a different rule: both
                            // raw values being exactly 0 gives NA. This is not the NA result of
                            // the conversions, so the two position outputs can disagree for some
                            // values.
                            if ((compound.PositionLatitude == 0) && (compound.PositionLongitude == 0))
                            {
                                theFields.SetField("TextBoxShipLatitude", "NA");
                                theFields.SetField("TextBoxShipLongitude", "NA");
                            }
                            else
                            {
                                // These two boxes are written whether or not measurements are
                                // shown.
                                theFields.SetField("TextBoxShipLatitude", DecodeFunctions.LatitudeConversion(compound.PositionLatitude));
                                theFields.SetField("TextBoxShipLongitude", DecodeFunctions.LongitudeConversion(compound.PositionLongitude));
                            }

                            if (bMeasurements == true)
                            {
                                theFields.SetField("TextBoxShipPositionAccuracy", DecodeFunctions.PositionAccuracyText(compound.PositionalAccuracy));
                                // RAIM_flag is written with its plain ToString, with no conversion
                                // to text.
                                theFields.SetField("TextBoxShipPositionIntegrity", compound.RAIM_flag.ToString());
                            }

                            // An empty UTC_Date, meaning no usable type 4 or 11 data, leaves all
                            // three UTC fields as the template has them. Only an explicit "NA"
                            // ticks the NA boxes.
                            if (compound.UTC_Date == "NA" || compound.UTC_Date == "")
                            {
                                // Leave checkbox unticked.
                                if (compound.UTC_Date == "NA")
                                {
                                    if (bMeasurements == true)
                                    {
                                        theFields.SetField("TextBoxTimeInUTC", compound.UTC_Date);
                                    }
                                    theFields.SetField("DropdownTimeInUTC", "NA");                            // Select tick box 
                                    theFields.SetField("comboTimeInUTC", "  X");                            // Select tick box 
                                }
                            }
                            else
                            {
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxTimeInUTC", compound.UTC_Time + " " + compound.UTC_Date);
                                }
                                theFields.SetField("CheckBoxTimeInUTC", "Yes");                            // Select tick box 
                                theFields.SetField("DropdownTimeInUTC", "Yes");                            // Select tick box 
                                theFields.SetField("comboTimeInUTC", "X");                            // Select tick box 

                            }

                            // A course value of 3600 ticks NA. COGConversion still writes its own
                            // text for it when measurements are on, so the box is filled in both
                            // cases.
                            if (compound.CourseOverGround == 3600)
                            {
                                theFields.SetField("DropdownCourseOverGround", "NA");                            // Select tick box 
                                theFields.SetField("comboCourseOverGround", "  X");                            // Select tick box 
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxCourseOverGround", DecodeFunctions.COGConversion(compound.CourseOverGround));
                                }
                            }
                            else
                            {
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxCourseOverGround", DecodeFunctions.COGConversion(compound.CourseOverGround));
                                }
                                theFields.SetField("DropdownCourseOverGround", "Yes");                            // Select tick box 
                                theFields.SetField("comboCourseOverGround", "X");                            // Select tick box 
                            }

                            // A speed of 1023 takes the NA path in the same way, with the
                            // SOGConversion text still written.
                            if (compound.SpeedOverGround == 1023)
                            {
                                theFields.SetField("DropdownSpeedOverGround", "NA");                            // Select tick box 
                                theFields.SetField("comboSpeedOverGround", "  X");                            // Select tick box 
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxSpeedOverGround", DecodeFunctions.SOGConversion(compound.SpeedOverGround));
                                }
                            }
                            else
                            {
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxSpeedOverGround", DecodeFunctions.SOGConversion(compound.SpeedOverGround));
                                }
                                theFields.SetField("DropdownSpeedOverGround", "Yes");                            // Select tick box 
                                theFields.SetField("comboSpeedOverGround", "X");                            // Select tick box                              
                            }

                            // A heading of 511 takes the NA path. HEADINGConversion still supplies
                            // the box text.
                            if (compound.TrueHeading == 511)
                            {
                                theFields.SetField("DropdownHeading", "NA");                            // Select tick box 
                                theFields.SetField("comboHeading", "  X");                            // Select tick box 
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxHeading", DecodeFunctions.HEADINGConversion(compound.TrueHeading));
                                }
                            }
                            else
                            {
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxHeading", DecodeFunctions.HEADINGConversion(compound.TrueHeading));
                                }
                                theFields.SetField("DropdownHeading", "Yes");                            // Select tick box 
                                theFields.SetField("comboHeading", "X");                            // Select tick box 
                            }

                            // A rate of turn of 128 takes the NA path, and ROTConversion supplies
                            // the text either way.
                            if (compound.RateOfTurn == 128)
                            {
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxRateOfTurn", DecodeFunctions.ROTConversion(compound.RateOfTurn));
                                }
                                theFields.SetField("DropdownRateOfTurn", "NA");                            // Select tick box 
                                theFields.SetField("comboRateOfTurn", "  X");                            // Select tick box 
                            }
                            else
                            {
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxRateOfTurn", DecodeFunctions.ROTConversion(compound.RateOfTurn));
                                }
                                theFields.SetField("DropdownRateOfTurn", "Yes");                            // Select tick box 
                                theFields.SetField("comboRateOfTurn", "X");                            // Select tick box 
                            }

                            //check for mMmsi
                            if (bMeasurements == true)
                            {
                                // The navigational status text is written only for MMSIs of more
                                // than 8 digits, so a shorter MMSI leaves the box as the template
                                // has it. The Yes/NA tick below does not depend on this.
                                if (compound.AIS_MMSI_Number.ToString().Length > 8)
                                {
                                    // Navigational status if the sart MMSI is used.
                                    string sTest = "under test";
                                    // sTest becomes "active" only for the SART active status. The
                                    // SART test status, and any other status, keeps "under test".
                                    if (compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE))     // active
                                    {
                                        sTest = "active";
                                    }

                                    // A 970 prefix is labelled AIS-SART, 972 MOB-AIS and 974
                                    // EPIRB-AIS, but only with the active or test status. With any
                                    // other status these MMSIs fall through to the default text.
                                    if ((compound.AIS_MMSI_Number.ToString().Substring(0, 3) == "970") && ((compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE)) || (compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_TEST))))     // SART Msg
                                    {
                                        theFields.SetField("TextBoxNavigationalStatus", compound.iNavigationalStatus.ToString() + " - AIS-SART " + sTest);
                                    }
                                    else if ((compound.AIS_MMSI_Number.ToString().Substring(0, 3) == "972") && ((compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE)) || (compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_TEST))))     // MOB Msg
                                    {
                                        theFields.SetField("TextBoxNavigationalStatus", compound.iNavigationalStatus.ToString() + " - MOB-AIS " + sTest);
                                    }
                                    else if ((compound.AIS_MMSI_Number.ToString().Substring(0, 3) == "974") && ((compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE)) || (compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_TEST))))     // EPIRB-AIS
                                    {
                                        theFields.SetField("TextBoxNavigationalStatus", compound.iNavigationalStatus.ToString() + " - EPIRB-AIS " + sTest);
                                    }
                                    else                                             // Default
                                    {
                                        // Status 16 is written with NavigationalStatusText alone.
                                        // Every other status is written as its number, " - ", and
                                        // the text.
                                        if (compound.iNavigationalStatus == 16)
                                        {
                                            theFields.SetField("TextBoxNavigationalStatus", pAIS_Decode.NavigationalStatusText(compound.iNavigationalStatus));
                                        }
                                        else
                                        {
                                            theFields.SetField("TextBoxNavigationalStatus", compound.iNavigationalStatus.ToString() + " - " + pAIS_Decode.NavigationalStatusText(compound.iNavigationalStatus));
                                        }
                                    }
                                }
                            }

                            // Status values below eRESERVED_13 count as normal and tick Yes. That
                            // value and all higher ones tick NA.
                            if (compound.iNavigationalStatus < (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eRESERVED_13))     // Normal Status values
                            {
                                theFields.SetField("DropdownNavigationalStatus", "Yes");                            // Select tick box 
                                theFields.SetField("comboNavigationalStatus", "X");                            // Select tick box 
                            }
                            else
                            {
                                theFields.SetField("DropdownNavigationalStatus", "NA");                            // Select tick box 
                                theFields.SetField("comboNavigationalStatus", "  X");                            // Select tick box 
                            }

                            // The ETA decides the tick. If GetAIS_ETA_Time gives "NA", the
                            // destination box is left unwritten, even when a destination was
                            // decoded.
                            if (pAIS_Decode.GetAIS_ETA_Time(compound.EstimateTimeOfArrival) == "NA")
                            {
                                theFields.SetField("DropdownDestinationAndETA", "NA");                            // Select tick box 
                                theFields.SetField("comboDestinationAndETA", "  X");                            // Select tick box 
                            }
                            else
                            {
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxDestinationAndETA", compound.Destination + " " + pAIS_Decode.GetAIS_ETA_Time(compound.EstimateTimeOfArrival));
                                }
                                theFields.SetField("DropdownDestinationAndETA", "Yes");                            // Select tick box 
                                theFields.SetField("comboDestinationAndETA", "X");                            // Select tick box 
                            }

                            // A text counts only if it is longer than 2 characters. A type 12 text
                            // then hides any type 14 text, and type 14 is used only when the type
                            // 12 text is too short.
                            if (compound.Message_12_Text.Length > 2)
                            {
                                // Msg12 is more important then Msg14
                                if (bMeasurements == true)
                                {
                                    theFields.SetField("TextBoxShortSafetyRelatedMessages", compound.Message_12_Text);
                                }
                                theFields.SetField("DropdownShortSafetyRelatedMessages", "Yes");                            // Select tick box 
                                theFields.SetField("CheckBoxShortSafetyRelatedMessages", "Yes");
                                theFields.SetField("comboShortSafetyRelatedMessages", "X");                            // Select tick box 
                            }
                            else
                            {
                                if (compound.Message_14_Text.Length > 2)
                                {
                                    if (bMeasurements == true)
                                    {
                                        theFields.SetField("TextBoxShortSafetyRelatedMessages", compound.Message_14_Text);
                                    }
                                    theFields.SetField("DropdownShortSafetyRelatedMessages", "Yes");                            // Select tick box 
                                    theFields.SetField("CheckBoxShortSafetyRelatedMessages", "Yes");
                                    theFields.SetField("comboShortSafetyRelatedMessages", "X");                            // Select tick box 
                                }
                                else
                                {
                                    theFields.SetField("DropdownShortSafetyRelatedMessages", "NA");                            // Select tick box 
                                    // This check box gets "NA" here, while the Yes paths give it
                                    // "Yes". Whether "NA" has an effect depends on the values the
                                    // template defines for that check box.
                                    theFields.SetField("CheckBoxShortSafetyRelatedMessages", "NA");
                                    theFields.SetField("comboShortSafetyRelatedMessages", "  X");                            // Select tick box 
                                }
                            }
                            if (bMeasurements == true)
                            {
                                // The combined box lists AIS 1, AIS 2 and channel 70 separated by
                                // commas. Each part comes from Freq_To_Text, so unset channels
                                // show whatever text it gives for their cleared values.
                                theFields.SetField("TextBoxFrequencyMeasurements", DecodeFunctions.Freq_To_Text(compound.AIS1_Frequency) + "," + DecodeFunctions.Freq_To_Text(compound.AIS2_Frequency) + "," + DecodeFunctions.Freq_To_Text(compound.CH_70_Frequency));
                                theFields.SetField("TextBoxFrequencyMeasurementAISChannel1", DecodeFunctions.Freq_To_Text(compound.AIS1_Frequency));
                                theFields.SetField("TextBoxFrequencyMeasurementAISChannel2", DecodeFunctions.Freq_To_Text(compound.AIS2_Frequency));
                                theFields.SetField("TextBoxFrequencyMeasurementGMDSSChannel70", DecodeFunctions.Freq_To_Text(compound.CH_70_Frequency));
                            }
                            // Apply limit checks according to settings. 
                            if (checkUseLimits.Checked == true)
                            {
                                // int.Parse throws FormatException for an empty or non-numeric
                                // limit box, and the catch below reports it. The division is
                                // integer division, so "250" gives 2 and "99" gives 0.
                                compound.AIS_Delta_Frequency = (int.Parse(textBoxAIS_Delta.Text) / 100);
                                // The reference values are fixed here and not taken from any
                                // setting. Freq_Status_Check gets them together with the delta for
                                // each channel.
                                compound.AIS1_Frequency_Ref = (1619750);
                                compound.AIS2_Frequency_Ref = (1620250);
                                compound.CH_70_Frequency_Ref = (1565250);
                                compound.CH70_Delta_Frequency = (int.Parse(textBoxCH70_Delta.Text) / 100);
                                // float.Parse then the cast to int drops the fraction, so a limit
                                // of "12.7" becomes 12.
                                compound.AIS_Min_Forward = (int)(float.Parse(textBoxAIS_Forward.Text));
                                compound.AIS_Max_Reverse = (int)(float.Parse(textBoxAIS_Reverse.Text));
                                compound.CH70_Min_Forward = (int)(float.Parse(textBoxCH70_Forward.Text));
                                compound.CH70_Max_Reverse = (int)(float.Parse(textBoxCH70_Reverse.Text));

                                // The frequency tick is Yes only if both AIS channels pass. With
                                // limits off, neither this dropdown nor its combo is set, so the
                                // template's values stay.
                                if ((DecodeFunctions.Freq_Status_Check(compound.AIS1_Frequency, compound.AIS1_Frequency_Ref, compound.AIS_Delta_Frequency) == "Yes") && (DecodeFunctions.Freq_Status_Check(compound.AIS2_Frequency, compound.AIS2_Frequency_Ref, compound.AIS_Delta_Frequency) == "Yes"))
                                {
                                    // Channel 70 is checked only when a VTS/DSC result exists: a
                                    // GetVTS_MMSI_NoText result of "NA" counts as a pass without
                                    // looking at the channel 70 frequency.
                                    if ((DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "NA") || (DecodeFunctions.Freq_Status_Check(compound.CH_70_Frequency, compound.CH_70_Frequency_Ref, compound.CH70_Delta_Frequency) == "Yes"))
                                    {
                                        theFields.SetField("DropdownFrequencyMeasurementsAISAndDSC", "Yes");                         // Select OK tick box 
                                        theFields.SetField("comboFrequencyMeasurements", "X");                            // Select tick box 

                                    }
                                    else
                                    {
                                        theFields.SetField("DropdownFrequencyMeasurementsAISAndDSC", "No");                                   // Select NOk tick box 
                                        theFields.SetField("comboFrequencyMeasurements", " X");                            // Select tick box 
                                    }
                                }
                                else
                                {
                                    theFields.SetField("DropdownFrequencyMeasurementsAISAndDSC", "No");                                   // Select NOk tick box 
                                    theFields.SetField("comboFrequencyMeasurements", " X");                            // Select tick box 
                                }
                            }

                            // Power is NA only when all three channels give "NA" from
                            // Power_To_Text. If any channel has a reading, the else path fills the
                            // box.
                            if ((DecodeFunctions.Power_To_Text(compound.AIS1_Forward, compound.AIS1_Reverse) == "NA") && (DecodeFunctions.Power_To_Text(compound.AIS2_Forward, compound.AIS2_Reverse) == "NA") && (DecodeFunctions.Power_To_Text(compound.CH70_Forward, compound.CH70_Reverse) == "NA"))
                            {
                                theFields.SetField("DropdownTransmittingOutputAISAndDSC", "NA");
                                theFields.SetField("comboTransmitterOutput", "  X");                            // Select tick box 

                            }
                            else
                            {
                                if (bMeasurements == true)
                                {
                                    // This box uses Power_To_Text with commas, while the
                                    // per-channel boxes below use Power_To_Text_Watt.
                                    theFields.SetField("TextBoxTransmitterOutput", DecodeFunctions.Power_To_Text(compound.AIS1_Forward, compound.AIS1_Reverse) + "," + DecodeFunctions.Power_To_Text(compound.AIS2_Forward, compound.AIS2_Reverse) + "," + DecodeFunctions.Power_To_Text(compound.CH70_Forward, compound.CH70_Reverse));
                                }
                                // With limits off, the power tick and combo are left as the
                                // template has them.
                                if (checkUseLimits.Checked == true)
                                {
                                    // Apply limit checks according to settings. 
                                    if ((DecodeFunctions.Power_Status_Check(compound.AIS1_Forward, compound.AIS1_Reverse, compound.AIS_Min_Forward, compound.AIS_Max_Reverse) == "Yes") && (DecodeFunctions.Power_Status_Check(compound.AIS2_Forward, compound.AIS2_Reverse, compound.AIS_Min_Forward, compound.AIS_Max_Reverse) == "Yes"))
                                    {
                                        if ((DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "NA") || (DecodeFunctions.Power_Status_Check(compound.CH70_Forward, compound.CH70_Reverse, compound.CH70_Min_Forward, compound.CH70_Max_Reverse) == "Yes"))
                                        {
                                            theFields.SetField("DropdownTransmittingOutputAISAndDSC", "Yes");                                   // Select OK tick box 
                                            theFields.SetField("comboTransmitterOutput", "X");                            // Select tick box 
                                        }
                                        else
                                        {
                                            theFields.SetField("DropdownTransmittingOutputAISAndDSC", "No");                                   // Select NOk tick box 
                                            theFields.SetField("comboTransmitterOutput", " X");                            // Select tick box 
                                        }
                                    }
                                    else
                                    {
                                        theFields.SetField("DropdownTransmittingOutputAISAndDSC", "No");                                   // Select NOk tick box 
                                        theFields.SetField("comboTransmitterOutput", " X");                            // Select tick box 
                                    }
                                }
                            }
                            if (bMeasurements == true)
                            {
                                // The per-channel power boxes are written with measurements on,
                                // whether or not any power reading exists.
                                theFields.SetField("TextBoxTransmitterOutputAISChannel1", DecodeFunctions.Power_To_Text_Watt(compound.AIS1_Forward, compound.AIS1_Reverse));
                                theFields.SetField("TextBoxTransmitterOutputAISChannel2", DecodeFunctions.Power_To_Text_Watt(compound.AIS2_Forward, compound.AIS2_Reverse));
                                theFields.SetField("TextBoxTransmitterOutputGMDSSChannel70", DecodeFunctions.Power_To_Text_Watt(compound.CH70_Forward, compound.CH70_Reverse));
                            }

                            // The result string of GetVTS_MMSI_NoText is written directly as the
                            // dropdown and check box value. The combo mapping below covers only
                            // "Yes", "No" and "NA", and any other result leaves the combo
                            // untouched.
                            theFields.SetField("DropdownPollingInformationDSC", DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI));                               // VTS Information status
                            theFields.SetField("CheckBoxPollingInformationDSC", DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI));                               // VTS Information status
                            if (DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "Yes")
                            {
                                theFields.SetField("comboPollingInformationDSC", "X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "No")
                            {
                                theFields.SetField("comboPollingInformationDSC", " X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "NA")
                            {
                                theFields.SetField("comboPollingInformationDSC", "  X");                            // Select tick box 
                            }

                            // All the read, send and virtual-vessel fields share one value,
                            // GetAIS_Simulate_Status(iSimulateShipStatus), which only a matching
                            // TX-check record sets.
                            theFields.SetField("DropdownReadDataFromAIS", DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));                  // AIS Simulate status
                            theFields.SetField("CheckBoxReadDataFromAIS", DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));                  // AIS Simulate status
                            if (DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus) == "Yes")
                            {
                                theFields.SetField("comboReadDataFromAIS", "X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus) == "No")
                            {
                                theFields.SetField("comboReadDataFromAIS", " X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus) == "NA")
                            {
                                theFields.SetField("comboReadDataFromAIS", "  X");                            // Select tick box 
                            }

                            theFields.SetField("DropdownSendDataToAIS", DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));                  // AIS Simulate status
                            theFields.SetField("CheckBoxSendDataToAIS", DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));                  // AIS Simulate status
                            if (DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus) == "Yes")
                            {
                                theFields.SetField("comboSendDataToAIS", "X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus) == "No")
                            {
                                theFields.SetField("comboSendDataToAIS", " X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus) == "NA")
                            {
                                theFields.SetField("comboSendDataToAIS", "  X");                            // Select tick box 
                            }

                            theFields.SetField("DropdownCheckAISResponseToVirtualVessels", DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));                  // AIS Simulate status
                            theFields.SetField("CheckBoxCheckAISResponseToVirtualVessels", DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));                  // AIS Simulate status
                            // DropdownCheckReceptionPerformance also takes the simulate status,
                            // and its combo is set together with the virtual-vessel combo below.
                            theFields.SetField("DropdownCheckReceptionPerformance", DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));                  // AIS Simulate status
                            if (DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus) == "Yes")
                            {
                                theFields.SetField("comboCheckAISResponseToVirtualVessels", "X");                            // Select tick box 
                                theFields.SetField("comboCheckReceptionPerformance", "X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus) == "No")
                            {
                                theFields.SetField("comboCheckAISResponseToVirtualVessels", " X");                            // Select tick box 
                                theFields.SetField("comboCheckReceptionPerformance", " X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus) == "NA")
                            {
                                theFields.SetField("comboCheckAISResponseToVirtualVessels", "  X");                            // Select tick box 
                                theFields.SetField("comboCheckReceptionPerformance", "  X");                            // Select tick box 
                            }

                            // The own-signal and VTS polling fields reuse the DSC/VTS status from
                            // GetVTS_MMSI_NoText, with the same three-way combo mapping.
                            theFields.SetField("DropdownConfirmReceptionOfOwnSignalFromOtherShip", DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI));                               // VTS Information status
                            if (DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "Yes")
                            {
                                theFields.SetField("comboConfirmReceptionOfOwnSignalFromOtherShip", "X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "No")
                            {
                                theFields.SetField("comboConfirmReceptionOfOwnSignalFromOtherShip", " X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "NA")
                            {
                                theFields.SetField("comboConfirmReceptionOfOwnSignalFromOtherShip", "  X");                            // Select tick box 
                            }

                            theFields.SetField("DropdownPollingByVTS", DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI));                               // VTS Information status
                            if (DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "Yes")
                            {
                                theFields.SetField("comboPollingByVTS", "X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "No")
                            {
                                theFields.SetField("comboPollingByVTS", " X");                            // Select tick box 
                            }
                            else if (DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI) == "NA")
                            {
                                theFields.SetField("comboPollingByVTS", "  X");                            // Select tick box 
                            }

                            // The remarks line joins the test box serial label and the calibration
                            // label with ". ", so its content depends on what those labels
                            // currently show.
                            theFields.SetField("TextBoxRemarksRow1", "Measurement made by " + lblTestBoxSerial.Text + ". " + labelCalibrateDue.Text);
                            // The test-box field gets the same serial and calibration text,
                            // without the leading words.
                            theFields.SetField("ZENSAVIOTESTBOX", lblTestBoxSerial.Text + ". " + labelCalibrateDue.Text);

                            // With FormFlattening off, the fields stay editable form fields in the
                            // output, so the report can still be changed in a PDF viewer.
                            theStamper.FormFlattening = false;
                            // Closing the stamper writes the output; it leaves its FileStream open,
                            // so that is closed too. This must happen before the file is opened below.
                            theStamper.Close();
                            theOutput.Close();
                            // Closing the reader releases the template file.
                            theReader.Close();

                            // Process.Start gets the output path as its file name, to open the
                            // finished PDF. This runs only after the streams above are closed, so
                            // the file is complete when it opens.
                            Process proc = new System.Diagnostics.Process();
                            proc.EnableRaisingEvents = false;
                            proc.StartInfo.FileName = sOutputFile;
                            proc.Start();
                        }
                        // Type 3 writes one "FieldName value" line per PDF field into textBox1. It
                        // does not look at bMeasurements or the limits and writes no combo fields,
                        // so it shows the data but not every tick the PDF would get.
                        if (iReportType == 3)
                        {
                            // Assigning Text replaces anything textBox1 held, so type 3 output
                            // always starts clean, unlike the summary path, which only appends.
                            textBox1.Text = "TextBoxMainHeader Velratro A/S report 1252";
                            textBox1.AppendText(Environment.NewLine);

                            textBox1.AppendText("TextBoxHeaderVesselNameOrCallSign " + (compound.ShipName + " / " + compound.CallSign).ToString());
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxHeaderVesselName " + (compound.ShipName).ToString());
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxHeaderVesselCallSign " + (compound.CallSign).ToString());
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxHeaderMMSINumber " + (compound.AIS_MMSI_Number).ToString());
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxHeaderIMONumber " + (compound.ImoNo).ToString());
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxMMSINumber " + (compound.AIS_MMSI_Number).ToString());
                            textBox1.AppendText(Environment.NewLine);
                            // These two dropdown lines are always written as Yes, without the MMSI
                            // and IMO length tests the PDF uses.
                            textBox1.AppendText("DropdownMMSINumber Yes");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxIMONumber " + (compound.ImoNo).ToString());
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("DropdownIMONumber Yes");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxRadioCallSign " + compound.CallSign.ToString());
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxNameOfShip " + compound.ShipName.ToString());
                            textBox1.AppendText(Environment.NewLine);

                            // The ship type follows the same 999 rule as the PDF.
                            if (compound.ShipType < 999)
                            {
                                textBox1.AppendText("TextBoxTypeOfShip " + compound.ShipType.ToString() + " - " + compound.stShipType.ToString());
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownTypeOfShip Yes");
                                textBox1.AppendText(Environment.NewLine);
                            }
                            else
                            {
                                textBox1.AppendText("DropdownTypeOfShip NA");
                                textBox1.AppendText(Environment.NewLine);
                            }
                            textBox1.AppendText("TextBoxShipLengthAndBeam " + compound.ShipsLength + "m  " + compound.ShipsBeam.ToString() + "m");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxLocationOfGPSAntenna " + "A: " + compound.ShipDimensionA.ToString() + "m B: " + compound.ShipDimensionB.ToString() + "m C: " + compound.ShipDimensionC.ToString() + "m D: " + compound.ShipDimensionD.ToString() + "m");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxLocationOfGPSAntennaA " + compound.ShipDimensionA.ToString() + "m");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxLocationOfGPSAntennaB " + compound.ShipDimensionB.ToString() + "m");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxLocationOfGPSAntennaC " + compound.ShipDimensionC.ToString() + "m");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxLocationOfGPSAntennaD " + compound.ShipDimensionD.ToString() + "m");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxShipLength " + compound.ShipsLength.ToString() + "m");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxShipBeam " + compound.ShipsBeam.ToString() + "m");
                            textBox1.AppendText(Environment.NewLine);
                            // Draught text is listed only when it is not "NA". In the PDF the box
                            // is written whenever measurements are on.
                            if (DecodeFunctions.DRAUGHTConversion(compound.ShipDraught) == "NA")
                            {
                                textBox1.AppendText("DropdownShipDraught NA");
                                textBox1.AppendText(Environment.NewLine);
                            }
                            else
                            {
                                textBox1.AppendText("TextBoxShipDraught " + DecodeFunctions.DRAUGHTConversion(compound.ShipDraught));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownShipDraught Yes");
                                textBox1.AppendText(Environment.NewLine);
                            }

                            textBox1.AppendText("TextBoxTypeOfCargo " + compound.stShipCargo.ToString());
                            textBox1.AppendText(Environment.NewLine);
                            // This uses the same both-NA rule as the PDF. Parts here are separated
                            // by single spaces instead of the PDF's double spaces.
                            if ((DecodeFunctions.LatitudeConversion(compound.PositionLatitude) == "NA") && (DecodeFunctions.LongitudeConversion(compound.PositionLongitude) == "NA"))
                            {
                                textBox1.AppendText("TextBoxShipPositionWithAccuracy " + DecodeFunctions.PositionAccuracyText(compound.PositionalAccuracy));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownShipPositionWithAccuracy NA");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownShipPosition NA");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("TextBoxShipPosition NA");
                                textBox1.AppendText(Environment.NewLine);
                            }
                            else
                            {
                                textBox1.AppendText("TextBoxShipPositionWithAccuracy " + DecodeFunctions.LatitudeConversion(compound.PositionLatitude) + " " + DecodeFunctions.LongitudeConversion(compound.PositionLongitude) + " " + DecodeFunctions.PositionAccuracyText(compound.PositionalAccuracy));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("TextBoxShipPosition " + DecodeFunctions.LatitudeConversion(compound.PositionLatitude) + " " + DecodeFunctions.LongitudeConversion(compound.PositionLongitude));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownShipPositionWithAccuracy Yes");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownShipPosition Yes");
                                textBox1.AppendText(Environment.NewLine);
                            }
                            textBox1.AppendText("TextBoxShipPositionAccuracy " + DecodeFunctions.PositionAccuracyText(compound.PositionalAccuracy));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxShipPositionIntegrity " + compound.RAIM_flag.ToString());
                            textBox1.AppendText(Environment.NewLine);

                            // Only an explicit "NA" lists the NA line. An empty UTC_Date takes the
                            // else path, giving a TextBoxTimeInUTC line with blank values and Yes
                            // ticks.
                            if (compound.UTC_Date == "NA")
                            {
                                textBox1.AppendText("DropdownTimeInUTC NA");
                                textBox1.AppendText(Environment.NewLine);
                            }
                            else
                            {
                                textBox1.AppendText("TextBoxTimeInUTC " + compound.UTC_Time + " " + compound.UTC_Date);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("CheckBoxTimeInUTC Yes");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownTimeInUTC Yes");
                                textBox1.AppendText(Environment.NewLine);
                            }

                            if (compound.CourseOverGround == 3600)
                            {
                                textBox1.AppendText("DropdownCourseOverGround NA");
                                textBox1.AppendText(Environment.NewLine);
                            }
                            else
                            {
                                textBox1.AppendText("TextBoxCourseOverGround " + DecodeFunctions.COGConversion(compound.CourseOverGround));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownCourseOverGround Yes");
                                textBox1.AppendText(Environment.NewLine);
                            }

                            if (compound.SpeedOverGround == 1023)
                            {
                                textBox1.AppendText("DropdownSpeedOverGround NA");
                                textBox1.AppendText(Environment.NewLine);
                            }
                            else
                            {
                                textBox1.AppendText("TextBoxSpeedOverGround " + DecodeFunctions.SOGConversion(compound.SpeedOverGround));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownSpeedOverGround Yes");
                                textBox1.AppendText(Environment.NewLine);
                            }

                            // The NA and Yes branches add no newline at their end, so the shared
                            // newline below ends the line in both cases. The rate of turn block
                            // uses the same pattern.
                            if (compound.TrueHeading == 511)
                            {
                                textBox1.AppendText("DropdownHeading NA");
                            }
                            else
                            {
                                textBox1.AppendText("TextBoxHeading " + DecodeFunctions.HEADINGConversion(compound.TrueHeading));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownHeading Yes");
                            }
                            textBox1.AppendText(Environment.NewLine);

                            if (compound.RateOfTurn == 128)
                            {
                                textBox1.AppendText("DropdownRateOfTurn NA");
                            }
                            else
                            {
                                textBox1.AppendText("TextBoxRateOfTurn " + DecodeFunctions.ROTConversion(compound.RateOfTurn));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownRateOfTurn Yes");
                            }
                            textBox1.AppendText(Environment.NewLine);

                            // Navigational status if the sart MMSI is used.
                            string sTest = "under test";
                            // Unlike the PDF, this list labels a 970, 972 or 974 MMSI as SART, MOB
                            // or EPIRB whatever the status is. sTest is still "under test" for
                            // every status except SART active.
                            if (compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE))     // active
                            {
                                sTest = "active";
                            }

                            // For MMSIs of 8 digits or fewer, no status line is written, only the
                            // newline below.
                            if (compound.AIS_MMSI_Number.ToString().Length > 8)
                            {

                                if (compound.AIS_MMSI_Number.ToString().Substring(0, 3) == "970")     // SART Msg
                                {
                                    textBox1.AppendText("TextBoxNavigationalStatus " + compound.iNavigationalStatus.ToString() + " - AIS-SART " + sTest);
                                }
                                else if (compound.AIS_MMSI_Number.ToString().Substring(0, 3) == "972")     // MOB Msg
                                {
                                    textBox1.AppendText("TextBoxNavigationalStatus " + compound.iNavigationalStatus.ToString() + " - MOB-AIS " + sTest);
                                }
                                else if (compound.AIS_MMSI_Number.ToString().Substring(0, 3) == "974")     // EPIRB-AIS
                                {
                                    textBox1.AppendText("TextBoxNavigationalStatus " + compound.iNavigationalStatus.ToString() + " - EPIRB-AIS " + sTest);
                                }
                                else                                             // Default
                                {
                                    // Status 16 gets no special case here, so its number is always
                                    // listed before the text.
                                    textBox1.AppendText("TextBoxNavigationalStatus " + compound.iNavigationalStatus.ToString() + " - " + pAIS_Decode.NavigationalStatusText(compound.iNavigationalStatus));
                                }
                            }

                            textBox1.AppendText(Environment.NewLine);
                            if (compound.iNavigationalStatus < (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eRESERVED_13))     // Normal Status values
                            {
                                textBox1.AppendText("DropdownNavigationalStatus Yes");
                            }
                            else
                            {
                                textBox1.AppendText("DropdownNavigationalStatus NA");
                            }
                            textBox1.AppendText(Environment.NewLine);

                            // The destination line holds only the ETA text, without
                            // compound.Destination, unlike the PDF box.
                            if (pAIS_Decode.GetAIS_ETA_Time(compound.EstimateTimeOfArrival) == "NA")
                            {
                                textBox1.AppendText("DropdownDestinationAndETA NA");
                            }
                            else
                            {
                                textBox1.AppendText("TextBoxDestinationAndETA " + pAIS_Decode.GetAIS_ETA_Time(compound.EstimateTimeOfArrival));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownDestinationAndETA Yes");
                            }
                            textBox1.AppendText(Environment.NewLine);

                            // The same longer-than-2 rule as the PDF decides between type 12 text,
                            // type 14 text and NA.
                            if (compound.Message_12_Text.Length > 2)
                            {
                                // Msg12 is more important then Msg 14
                                textBox1.AppendText("TextBoxShortSafetyRelatedMessages " + compound.Message_12_Text);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("DropdownShortSafetyRelatedMessage Yes");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("CheckBoxShortSafetyRelatedMessage Yes");
                                textBox1.AppendText(Environment.NewLine);
                            }
                            else
                            {
                                if (compound.Message_14_Text.Length > 2)
                                {
                                    textBox1.AppendText("TextBoxShortSafetyRelatedMessages " + compound.Message_14_Text);
                                    textBox1.AppendText(Environment.NewLine);
                                    textBox1.AppendText("DropdownShortSafetyRelatedMessage Yes");
                                    textBox1.AppendText(Environment.NewLine);
                                    textBox1.AppendText("CheckBoxShortSafetyRelatedMessage Yes");
                                    textBox1.AppendText(Environment.NewLine);
                                }
                                else
                                {
                                    textBox1.AppendText("DropdownShortSafetyRelatedMessage NA");
                                    textBox1.AppendText(Environment.NewLine);
                                    textBox1.AppendText("CheckBoxShortSafetyRelatedMessage NA");
                                    textBox1.AppendText(Environment.NewLine);
                                }
                            }
                            // The listed frequencies are joined with spaces, where the PDF uses
                            // commas.
                            textBox1.AppendText("TextBoxFrequencyMeasurements " + DecodeFunctions.Freq_To_Text(compound.AIS1_Frequency) + " " + DecodeFunctions.Freq_To_Text(compound.AIS2_Frequency) + " " + DecodeFunctions.Freq_To_Text(compound.CH_70_Frequency));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxFrequencyMeasurementAISChannel1 " + DecodeFunctions.Freq_To_Text(compound.AIS1_Frequency));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxFrequencyMeasurementAISChannel2 " + DecodeFunctions.Freq_To_Text(compound.AIS2_Frequency));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxFrequencyMeasurementGMDSSChannel70 " + DecodeFunctions.Freq_To_Text(compound.CH_70_Frequency));
                            textBox1.AppendText(Environment.NewLine);
                            // The combined output line uses Power_To_Text_Watt for all three
                            // channels, where the PDF uses Power_To_Text. The two can therefore
                            // show different text.
                            textBox1.AppendText("TextBoxTransmitterOutput " + DecodeFunctions.Power_To_Text_Watt(compound.AIS1_Forward, compound.AIS1_Reverse) + " " + DecodeFunctions.Power_To_Text_Watt(compound.AIS2_Forward, compound.AIS2_Reverse) + " " + DecodeFunctions.Power_To_Text_Watt(compound.CH70_Forward, compound.CH70_Reverse));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxTransmitterOutputAISChannel1 " + DecodeFunctions.Power_To_Text_Watt(compound.AIS1_Forward, compound.AIS1_Reverse));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxTransmitterOutputAISChannel2 " + DecodeFunctions.Power_To_Text_Watt(compound.AIS2_Forward, compound.AIS2_Reverse));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("TextBoxTransmitterOutputGMDSSChannel70 " + DecodeFunctions.Power_To_Text_Watt(compound.CH70_Forward, compound.CH70_Reverse));
                            textBox1.AppendText(Environment.NewLine);

                            // The status lines mirror the PDF dropdowns: the VTS result for DSC
                            // polling, own-signal and VTS polling, and the simulate result for the
                            // read, send and virtual-vessel lines.
                            textBox1.AppendText("DropdownPollingInformationDSC " + DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("CheckBoxPollingInformationDSC " + DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI));
                            textBox1.AppendText(Environment.NewLine);

                            textBox1.AppendText("DropdownReadDataFromAIS " + DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("CheckBoxReadDataFromAIS " + DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));
                            textBox1.AppendText(Environment.NewLine);

                            textBox1.AppendText("DropdownSendDataToAIS " + DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("CheckBoxSendDataToAIS " + DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));
                            textBox1.AppendText(Environment.NewLine);

                            textBox1.AppendText("DropdownCheckAISResponseToVirtualVessels " + DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("CheckBoxCheckAISResponseToVirtualVessels " + DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("DropdownCheckReceptionPerformance " + DecodeFunctions.GetAIS_Simulate_Status(compound.iSimulateShipStatus));
                            textBox1.AppendText(Environment.NewLine);

                            textBox1.AppendText("DropdownConfirmReceptionOfOwnSignalFromOtherShip " + DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI));
                            textBox1.AppendText(Environment.NewLine);

                            textBox1.AppendText("DropdownPollingByVTS " + DecodeFunctions.GetVTS_MMSI_NoText(compound.ui64DSCMMSI));
                            textBox1.AppendText(Environment.NewLine);

                            // Here the calibration label is prefixed with "Calibrate due ". The
                            // PDF remarks use the label text as it is.
                            textBox1.AppendText("TextBoxRemarksRow1 Measurement made by " + lblTestBoxSerial.Text + ". Calibrate due " + labelCalibrateDue.Text);
                            // Type 3 makes textBox1 visible but not groupBoxSaveResult; only the
                            // summary path shows that group.
                            textBox1.Visible = true;
                        }

                        // The summary runs for every type up to 2, so a type 2 run appends it
                        // after the PDF has been opened, and type 1 produces only this summary.
                        if (iReportType <= 2)
                        {
                            // AIS_Unit_No is printed as stored. After a matching TX-check record
                            // it can still include the indicator bits, for example 19 for 0x13,
                            // whereas the file name shows 3.
                            textBox1.AppendText("AIS transponder Unit # " + compound.AIS_Unit_No + "  Date/Time: " + compound.StartTestTime);
                            textBox1.AppendText(Environment.NewLine);
                            // Type 21 is judged from the last matched record only, so one AtoN
                            // record at the end of a group switches the whole summary to the AtoN
                            // layout and drops the ship sections.
                            if (compound.AIS_Msg_Type != 21)
                            {
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("MMSI:         " + compound.AIS_MMSI_Number);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("IMO:          " + compound.ImoNo);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Call Sign:    " + compound.CallSign);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Name of ship: " + compound.ShipName);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText(Environment.NewLine);
                                // The ship type text comes from generate_ship_cargo_type with the
                                // category selector, not from the stored stShipType.
                                textBox1.AppendText("Type of ship: " + compound.ShipType + " - " + pAIS_Decode.generate_ship_cargo_type(compound.ShipType, (int)(BusinessLayer.AISDecodeFunctions.AIS_SHIP_TYPE_1.eSHIP_TYPE_CATEGORY)));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Ship length and beam: " + compound.ShipsLength + "m " + compound.ShipsBeam + "m");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Location of GPS: " + "A: " + compound.ShipDimensionA.ToString() + "m B: " + compound.ShipDimensionB.ToString() + "m C: " + compound.ShipDimensionC.ToString() + "m D: " + compound.ShipDimensionD.ToString() + "m");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Dynamic information:");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("---------------------------------------------");
                                textBox1.AppendText(Environment.NewLine);
                                // The summary prints "NA" only when both raw values are exactly 0,
                                // the same rule as the PDF's separate latitude and longitude
                                // boxes.
                                if ((compound.PositionLongitude == 0) && (compound.PositionLatitude == 0))
                                {
                                    textBox1.AppendText("Ships position: NA  ");
                                }
                                else
                                {
                                    // The summary uses pAIS_Decode.Calculate_Latitude and
                                    // Calculate_Longitude, while the PDF uses the DecodeFunctions
                                    // conversions, so the two outputs can format the position
                                    // differently.
                                    textBox1.AppendText("Ships position: " + pAIS_Decode.Calculate_Latitude(compound.PositionLatitude) + "  " + pAIS_Decode.Calculate_Longitude(compound.PositionLongitude));
                                }
                                // Accuracy is appended to the same line in either case, as the raw
                                // PositionalAccuracy value.
                                textBox1.AppendText(" Accuracy: " + compound.PositionalAccuracy);
                                textBox1.AppendText(Environment.NewLine);
                            }
                            // The same type 21 test guards the time, course, speed and voyage
                            // lines.
                            if (compound.AIS_Msg_Type != 21)
                            {
                                // UTC time and date are printed as stored, so an empty or "NA"
                                // date is shown as it is.
                                textBox1.AppendText("Time in UTC: " + compound.UTC_Time + " " + compound.UTC_Date);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Cource over ground (COG): " + DecodeFunctions.COGConversion(compound.CourseOverGround));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Speed over ground (SOG): " + DecodeFunctions.SOGConversion(compound.SpeedOverGround));
                                textBox1.AppendText(Environment.NewLine);
                                // Navigational status if the sart MMSI is used.
                                string sTest = "under test";
                                if (compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE))     // active
                                {
                                    sTest = "active";
                                }

                                // As in the PDF, the status line exists only for MMSIs of more
                                // than 8 digits. Shorter ones get just the newline below.
                                if (compound.AIS_MMSI_Number.ToString().Length > 8)
                                {

                                    if (compound.AIS_MMSI_Number.ToString().Substring(0, 3) == "970")     // SART Msg
                                    {
                                        // Each special label needs the active or test status, as
                                        // in the PDF; other statuses print the plain status text
                                        // without the number.
                                        if ((compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE)) || (compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_TEST)))     // Test
                                        {
                                            textBox1.AppendText("Navigal status: AIS-SART " + sTest);
                                        }
                                        else                                             // Default
                                        {
                                            textBox1.AppendText("Navigal status: " + pAIS_Decode.NavigationalStatusText(compound.iNavigationalStatus));
                                        }
                                    }
                                    else if (compound.AIS_MMSI_Number.ToString().Substring(0, 3) == "972")     // MOB Msg
                                    {
                                        if ((compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE)) || (compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_TEST)))     // Test
                                        {
                                            textBox1.AppendText("Navigal status: MOB-AIS " + sTest);
                                        }
                                        else
                                        {
                                            textBox1.AppendText("Navigal status: " + pAIS_Decode.NavigationalStatusText(compound.iNavigationalStatus));
                                        }
                                    }
                                    else if (compound.AIS_MMSI_Number.ToString().Substring(0, 3) == "974")     // EPIRB-AIS
                                    {
                                        if ((compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_ACTIVE)) || (compound.iNavigationalStatus == (int)(BusinessLayer.AISDecodeFunctions.NAVIGATION_STATUS.eSART_TEST)))     // Test
                                        {
                                            textBox1.AppendText("Navigal status: EPIRB-AIS " + sTest);
                                        }
                                        else
                                        {
                                            textBox1.AppendText("Navigal status: " + pAIS_Decode.NavigationalStatusText(compound.iNavigationalStatus));
                                        }
                                    }
                                    else                                             // Default
                                    {
                                        textBox1.AppendText("Navigal status: " + pAIS_Decode.NavigationalStatusText(compound.iNavigationalStatus));
                                    }
                                }
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Rate of turn (ROT): " + DecodeFunctions.ROTConversion(compound.RateOfTurn));
                                textBox1.AppendText(Environment.NewLine);
                                // TimeToText converts the stored TimeStamp, while the AtoN section
                                // below prints TimeStamp as a raw number.
                                textBox1.AppendText("Time stamp: " + pAIS_Decode.TimeToText(compound.TimeStamp));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("True heading: " + DecodeFunctions.HEADINGConversion(compound.TrueHeading));
                                textBox1.AppendText(Environment.NewLine);
                                
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Yoyage related information:");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("---------------------------------------------");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Ships draugth: " + DecodeFunctions.DRAUGHTConversion(compound.ShipDraught));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Type of cargo: " + compound.stShipCargo);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Destination: " + compound.Destination + "  ETA: " + pAIS_Decode.GetAIS_ETA_Time(compound.EstimateTimeOfArrival));
                                textBox1.AppendText(Environment.NewLine);
                            }
                            // Here any non-empty text is shown, and type 12 and type 14 texts can
                            // both appear. The PDF and type 3 paths need more than 2 characters
                            // and show only one of them.
                            if (compound.Message_12_Text.Length > 0)
                            {
                                textBox1.AppendText("MSG12 " + compound.Message_12_Text);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("MSG12 Dest. " + compound.DestinationID);
                                textBox1.AppendText(Environment.NewLine);
                            }
                            if (compound.Message_14_Text.Length > 0)
                            {       
                                textBox1.AppendText("MSG14 " + compound.Message_14_Text);
                                textBox1.AppendText(Environment.NewLine);
                            }
                            // The inland section appears only for this application ID, whatever
                            // the last message type was. 12810 / 64 gives 200 and 12810 & 0x3f
                            // gives 10, which are the DAC and FI values printed below.
                            if (compound.intMsg8_APP_ID == 12810)
                            {
                                // Message 8
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Inland AIS shipborne equipment.");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("---------------------------------------------");
                                textBox1.AppendText(Environment.NewLine);
                                // The DAC is the ID's upper part from integer division by 64, and
                                // the FI is its lower six bits. 12810 prints as "AI: 12810 DAC:
                                // 200 FI: 10".
                                textBox1.AppendText("AI: " + compound.intMsg8_APP_ID + " DAC: " + compound.intMsg8_APP_ID/64 + " FI: " + (compound.intMsg8_APP_ID & 0x003f));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("ENI: " + compound.stMsg8_ENI);
                                textBox1.AppendText(Environment.NewLine);
                                // Length and beam are stored in tenths. Integer division gives the
                                // whole part and the remainder the decimal digit, so 1105 prints
                                // as "110.5m" and a beam of 114 as "11.4m".
                                textBox1.AppendText("Length: " + compound.intMsg8_Length / 10 + "." + (compound.intMsg8_Length - (compound.intMsg8_Length/10*10)) + "m");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Beam: " + compound.intMsg8_Beam / 10 + "." + (compound.intMsg8_Beam - (compound.intMsg8_Beam / 10 * 10)) + "m");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Type: " + compound.intMsg8_Type);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Cargo: " + compound.intMsg8_HzCargo);
                                textBox1.AppendText(Environment.NewLine);
                                // Draught is stored in hundredths. The whole part is printed
                                // first, and the remainder follows, padded to two digits: 255
                                // prints "2.55m" and 205 prints "2.05m", because the remainder 5
                                // is below 10 and gets a leading "0".
                                textBox1.AppendText("Draught: " + compound.intMsg8_Draught/100 + ".");
                                if ((compound.intMsg8_Draught - (compound.intMsg8_Draught / 100 * 100)) < 10)
                                {
                                    textBox1.AppendText("0");
                                }
                                textBox1.AppendText((compound.intMsg8_Draught - (compound.intMsg8_Draught / 100 * 100)) + "m");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Load: " + compound.intMsg8_Load);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Quality: " + compound.intMsg8_Quality);
                                textBox1.AppendText(Environment.NewLine);
                            }
                            // Vendor ID is shown only when the last matched record was type 24,
                            // even though a type 24 record earlier in the group also set it.
                            if (compound.AIS_Msg_Type == 24)
                            {
                                textBox1.AppendText("Vendor ID: " + compound.VendorID);
                                textBox1.AppendText(Environment.NewLine);
                            }
                        

                            // The AtoN section replaces the ship sections when the last matched
                            // record was type 21. Unlike the ship section, it prints the position
                            // even when both values are 0.
                            if (compound.AIS_Msg_Type == 21)
                            {
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("AIS Aids to Navigation (AtoN).");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("---------------------------------------------");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Position: " + pAIS_Decode.Calculate_Latitude(compound.PositionLatitude) + "  " + pAIS_Decode.Calculate_Longitude(compound.PositionLongitude) + " Accuracy: " + compound.PositionalAccuracy);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("MMSI: " + compound.AIS_MMSI_Number);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Name: " + compound.NameOfAton);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Type: " + compound.AIS_Type_Of_Aton + " - " + pAIS_Decode.TypeOff_Aton_Text(compound.AIS_Type_Of_Aton));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Dimension A: " + compound.ShipDimensionA.ToString() + "m B: " + compound.ShipDimensionB.ToString() + "m C: " + compound.ShipDimensionC.ToString() + "m D: " + compound.ShipDimensionD.ToString() + "m");
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Time stamp: " + compound.TimeStamp);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Type of electronic position device: " + compound.TypeOfElectronicPositionDevice + "-" + pAIS_Decode.Type_Of_Electronic_Position_FixingDevice(compound.TypeOfElectronicPositionDevice));
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Off-position indicator: " + compound.intOff_Position_Indicator);
                                // An off-position indicator of 0 reads as on position, and any
                                // other value as off position.
                                if (compound.intOff_Position_Indicator == 0)
                                {
                                    textBox1.AppendText(" - On position");
                                }
                                else
                                {
                                    textBox1.AppendText(" - Off position");
                                }
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("AtoN Status: " + compound.intAtoN_Status);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("RAIM flag: " + compound.RAIM_flag);
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Virtual AtoN flag: " + compound.VirtualAtonFlag);
                                // A virtual AtoN flag of 0 reads as a real AtoN, and any other
                                // value as virtual.
                                if (compound.VirtualAtonFlag == 0)
                                {
                                    textBox1.AppendText(" - Real AtoN");
                                }
                                else
                                {
                                    textBox1.AppendText(" - Virtual AtoN");
                                }
                                textBox1.AppendText(Environment.NewLine);
                                textBox1.AppendText("Assigned mode flag: " + compound.AssignedModeFlag);
                                textBox1.AppendText(Environment.NewLine);
                            }

                            textBox1.AppendText(Environment.NewLine);
                            // The measurement section is printed for every summary, including the
                            // AtoN layout, which drops the channel 70 and VTS lines.
                            textBox1.AppendText("Performance test using measuring instrument:");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("---------------------------------------------");
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("RF AIS 1: " + DecodeFunctions.Freq_To_Text(compound.AIS1_Frequency));
                            // Signal levels appear only with checkBoxDebugInfo ticked; otherwise
                            // each channel line shows the frequency text alone.
                            if (checkBoxDebugInfo.Checked == true)
                            {
                                textBox1.AppendText("  Level: " + compound.AIS1_Level);
                            }
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("RF AIS 2: " + DecodeFunctions.Freq_To_Text(compound.AIS2_Frequency));
                            if (checkBoxDebugInfo.Checked == true)
                            {
                                textBox1.AppendText("  Level: " + compound.AIS2_Level);
                            }
                            textBox1.AppendText(Environment.NewLine);
                            // Channel 70 frequency, power, VTS and simulate lines are left out for
                            // the AtoN layout.
                            if (compound.AIS_Msg_Type != 21)
                            {
                                textBox1.AppendText("RF GMDSS ch. 70: " + DecodeFunctions.Freq_To_Text(compound.CH_70_Frequency));
                                textBox1.AppendText(Environment.NewLine);
                            }

                            textBox1.AppendText("Output AIS 1: " + DecodeFunctions.Power_To_Text_Watt(compound.AIS1_Forward, compound.AIS1_Reverse));
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.AppendText("Output AIS 2: " + DecodeFunctions.Power_To_Text_Watt(compound.AIS2_Forward, compound.AIS2_Reverse));
                            textBox1.AppendText(Environment.NewLine);
                            if (compound.AIS_Msg_Type != 21)
                            {
                                textBox1.AppendText("Output GMDSS ch. 70: " + DecodeFunctions.Power_To_Text_Watt(compound.CH70_Forward, compound.CH70_Reverse));
                                textBox1.AppendText(Environment.NewLine);

                                // A VTS category of 103 means a matching DSC record was merged,
                                // because only such a record sets it; the line then shows category
                                // and command, otherwise "VTS Ch. 70: N.A.".
                                if (compound.iVTSCategory == 103)
                                {
                                    textBox1.AppendText("VTS Category: " + compound.iVTSCategory + " Command: " + compound.iVTSCommand);
                                }
                                else
                                {
                                    textBox1.AppendText("VTS Ch. 70: N.A.");
                                }

                                textBox1.AppendText(Environment.NewLine);
                                // The raw iSimulateShipStatus number is printed here, while the
                                // PDF and type 3 outputs use GetAIS_Simulate_Status text.
                                textBox1.AppendText("Check AIS response to virtual vessels: " + compound.iSimulateShipStatus);
                                textBox1.AppendText(Environment.NewLine);
                            }
                            // These two lines are reached only if the summary finished without an
                            // exception. An IOException or FormatException above leaves textBox1
                            // and groupBoxSaveResult hidden.
                            textBox1.Visible = true;
                            groupBoxSaveResult.Visible = true;
                        }
                    } //04
                    catch (IOException)
                    {
                        // IOException reaches here from the locked-file test, the PDF streams or
                        // the template read. The message depends only on whether
                        // textBoxDestinationDir is empty, not on which step failed.
                        if (textBoxDestinationDir.Text == "")
                        {
                            // Generete new error message.
                            new MessageBoxV1(this.Left + 400, this.Top + 200, "Destination not specified", "Zensavio PC Report Error");
                            
                        }
                        else
                        {
                            // With a destination set, any of these IO failures gets this message,
                            // including a locked output file and a path that cannot be opened.
                            new MessageBoxV1(this.Left + 400, this.Top + 200, "Output File in use or destination text incorrect.", "Zensavio PC Report Error");
                        }
                    }
                    catch (FormatException)
                    {
                        // A limit box of File > Set limits is empty or not a number.
                        new MessageBoxV1(this.Left + 400, this.Top + 200, "Limit values incorrect, see File > Set limits.", "Zensavio PC Report Error");
                    }
                }  // End template check
                else
                {
                    // Only a type 2 run can get here, because the template check passes for every
                    // other type.
                    new MessageBoxV1(this.Left + 400, this.Top + 200, "Template file missing!", "Zensavio PC Report Error");
                }

            } // valid test sequence.
        }

    }
}
