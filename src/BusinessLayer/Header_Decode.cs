/*
 * Turns one hex-text test record into a display header and a group label, stored on a
 * HeaderDefinition that is kept for the life of the decoder. Decode_String reads the first two hex
 * characters as the record type and gets the unit number and test time through AISDecodeFunctions
 * helpers. It then branches on the type to build stHeader and choose stGroup_type. The AIS pilot
 * types also parse a message number and an MMSI, and the frequency-check types read single hex
 * digits. Callers decode a record and then read Header_Definition, which holds that result until
 * the next Decode_String or Header_Data_Clear call.
 */
using System.Globalization;

namespace BusinessLayer
{
    public class Header_Decode
    {
        /// <summary>
        /// One result object, created in the constructor and never replaced, so every decode and
        /// clear works on the same instance.
        /// </summary>
        private HeaderDefinition Header_Def;

        /// <summary>
        /// Helper that Decode_String uses to extract the unit number and the test time from the hex
        /// text.
        /// </summary>
        private AISDecodeFunctions clAISDecodeFunction;

        public int AIS_Msg_Type;

        public Header_Decode()
        {
            this.Header_Def = new HeaderDefinition();
            this.clAISDecodeFunction = new AISDecodeFunctions();

            // Clearing at construction lets Header_Definition be read before any record has been
            // decoded.
            this.Header_Def.Clear_All_Info();
        }

        /// <summary>
        /// Resets the shared result without decoding; Decode_String also clears it on its own
        /// before each record.
        /// </summary>
        public void Header_Data_Clear()
        {
            this.Header_Def.Clear_All_Info();
        }

        /// <summary>
        /// Returns the same object on every call, so read it after Decode_String and before the
        /// next decode or clear overwrites it.
        /// </summary>
        public HeaderDefinition Header_Definition
        {
            get { return this.Header_Def; }
        }

        /// <summary>
        /// Decodes the data string send by the remote system and determines
        /// which test was executed and what the results are.
        /// </summary>
        /// <param name="Hex_Data">A string containiing the hex test data.</param>
        public void Decode_String(string Hex_Data)
        {
            // stFRQ and stBP only collect digits in the frequency-check cases; every other branch
            // leaves them empty.
            string stFRQ = "";
            string stBP = "";

            // The input must hold at least as many characters as its branch reads, or Substring
            // throws ArgumentOutOfRangeException: 14 for most types, 16 for type 73, 26 for types
            // 53 and 54, and 42 for the frequency checks.
            Header_Def.Clear_All_Info();

            // The first two hex characters give the type in decimal, so "07" gives 7 and "49"
            // gives 73; a non-hex character makes int.Parse throw FormatException.
            Header_Def.UNIT_Type = int.Parse(Hex_Data.Substring(0, 2), NumberStyles.HexNumber);

            // Type 73 first gets its unit number through Get_Unit_No4, but case 73 below replaces
            // it with the value in characters 4 and 5.
            if (Header_Def.UNIT_Type == 73)        // TELEX Mode 
                Header_Def.Unit_No = clAISDecodeFunction.Get_Unit_No4(Hex_Data);
            else
                Header_Def.Unit_No = clAISDecodeFunction.Get_Unit_No(Hex_Data);
          
            // Each known type sets TestTime from ten characters at offset 4, except type 73, which
            // reads them from offset 6.
            switch (Header_Def.UNIT_Type)
            {
                //MF/HF
                //1 - MF/HF DSC Error free test, RX and TX 1619 Hz
                //2 - MF/HF DSC TX only 1619 Hz
                //3 - MF/HF DSC RX only 1619 Hz
                //4 - MF/HF DSC Receive All
                //5 - MF/HF DSC No Attenuation Error free test, RX and TX 1619 Hz
                //6 - MF/HF DSC No Attenuation TX only 1619 Hz
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 8:
                case 9:
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    // Only the low five bits of the unit number are printed, so unit 0x85 (133)
                    // shows as #5.
                    Header_Def.stHeader = "MF/HF #" + (Header_Def.Unit_No & 0x1F) + " DSC Date/Time: " + Header_Def.TestTime;
                    Header_Def.stGroup_type = "MF/HF";
                    break;

                // DSC VHF 
                // 7 - VHF DSC Error or error free test, send or register test on CH70 
                case 7:
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));

                    // Bit 0x80 of the unit number selects the AIS labels; this header prints the
                    // unmasked number, so 0x85 shows as #133.
                    if ((Header_Def.Unit_No & 0x80) == 0x80)
                    {
                        Header_Def.stHeader = "AIS #" + Header_Def.Unit_No +
                            " VTS Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "AIS";
                    }
                    else
                    {
                        Header_Def.stHeader = "VHF #" + Header_Def.Unit_No +
                            " DSC Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "VHF";                
                    }
                    break;

                //10 - VHF DSC test on CH06, Eror or error free
                case 10:
                    // Same split as type 7 with different VHF wording; type 11 below repeats the
                    // pattern for CH15.
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));

                    if ((Header_Def.Unit_No & 0x80) == 0x80)
                    {
                        Header_Def.stHeader = "AIS #" + Header_Def.Unit_No +
                            " VTS Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "AIS";
                    }
                    else
                    {
                        Header_Def.stHeader = "VHF #" + Header_Def.Unit_No +
                            " ATIS CH06  Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "VHF";
                    }
                    break;

                //11 - VHF DSC test on CH15, Eror or error free
                case 11:
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));

                    if ((Header_Def.Unit_No & 0x80) == 0x80)
                    {
                        Header_Def.stHeader = "AIS #" + Header_Def.Unit_No +
                            " VTS Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "AIS";
                    }
                    else
                    {
                        Header_Def.stHeader = "VHF #" + Header_Def.Unit_No +
                            " ATIS CH15  Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "VHF";
                    }
                    break;

                //EPIRB 406MHz
                //43 - EPIRB406 SR test, received by the C-500
                //44 - EPIRB406 Beacon ID reg request sent by the C-500
                //45 - Beacon ID registered by the EPIRB
                //46 - Test EPIRB transmit for short period of time
                //47 - Self test - Internal test
                //49 - Beacon ID status request
                //50 - Beacon ID has not been registered
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 49:
                case 50:
                    // All seven EPIRB 406 MHz types share one header and print the unit number
                    // without masking.
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));

                    Header_Def.stHeader = "EPIRB 406 MHz #" + Header_Def.Unit_No +
                            " Date/Time: " + Header_Def.TestTime;
                    Header_Def.stGroup_type = "EPIRB-406";

                    break;


                // EPIRB 121.5 MHz and 243 MHz - RESCU 21 
                //51 - 121.5 or 243 SAR test frame 
                //52 - 121.5 or 243 Beacon ID not registered
                case 51:
                case 52:
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    // Types 51 and 52 are grouped as VHF rather than under an EPIRB group.
                    Header_Def.stHeader = "VHF #" + Header_Def.Unit_No +
                            " 123 MHz Date/Time: " + Header_Def.TestTime;
                    Header_Def.stGroup_type = "VHF";
                    break;


                //EPIRB AIS and SART AIS
                //53 - AIS Pilot test for EPIRB 
                //54 - AIS Pilot test for SART ID
                case 53:
                case 54:
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    // Eight hex characters at offset 18 are divided by 4 with integer division,
                    // which drops the two lowest bits; "00000064" (100) gives 25.
                    Header_Def.AIS_MMSI_Number = (long.Parse(Hex_Data.Substring(18, 8), NumberStyles.HexNumber)) / 4;
                    // Two hex characters at offset 16, divided by 4 in the same way, give the
                    // message number; "54" (84) gives 21, which selects the AtoN label below.
                    Header_Def.iAIS_Msg_No =(short)( (short.Parse(Hex_Data.Substring(16,2), NumberStyles.HexNumber)) /4);

                    // With bit 0x80 set, the MMSI alone chooses EPIRB-AIS or AIS-SART and the unit
                    // is masked to five bits. Without that bit, the message number decides and the
                    // mask is four bits, so unit 0x1A prints as #10.
                    if ((Header_Def.Unit_No & 0x80) == 0x80)
                    {
                        // The comparison is strict, so an MMSI of exactly 974000000 falls to the
                        // AIS-SART label.
                        if ((Header_Def.AIS_MMSI_Number > 974000000))
                        {
                            Header_Def.stHeader = "EPIRB-AIS #" + (Header_Def.Unit_No & 0x1F) +
                                    " MMSI: " + Header_Def.AIS_MMSI_Number +
                                    " Date/Time: " + Header_Def.TestTime;
                            Header_Def.stGroup_type = "EPIRB-AIS";  
                        }
                        else
                        {
                            Header_Def.stHeader = "AIS-SART #" + (Header_Def.Unit_No & 0x1F) +
                                    " MMSI: " + Header_Def.AIS_MMSI_Number +
                                    " Date/Time: " + Header_Def.TestTime;
                            Header_Def.stGroup_type = "AIS-SART";  
                        }
                    }
                    else
                    {
                        if (Header_Def.iAIS_Msg_No == 21)
                        {
                            Header_Def.stHeader = "AtoN #" + (Header_Def.Unit_No & 0x0F) +
                                    " MMSI: " + Header_Def.AIS_MMSI_Number +
                                    " Date/Time: " + Header_Def.TestTime;
                            Header_Def.stGroup_type = "AtoN";  
                        }
                        else
                        {
                            Header_Def.stHeader = "AIS #" + (Header_Def.Unit_No & 0x0F) +
                                " MMSI: " + Header_Def.AIS_MMSI_Number +
                                " Date/Time: " + Header_Def.TestTime;
                            Header_Def.stGroup_type = "AIS";
                        }
                    }
                    break;

                case 69:
                    // Types 69, 71 and 72 differ only in their header wording and group, and each
                    // prints the unit number whole.
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4,10));
                    Header_Def.stHeader = "VHF #" + Header_Def.Unit_No +
                            " power  Date/Time: " + Header_Def.TestTime; 
                    Header_Def.stGroup_type = "VHF";
                    break;

                // Radar SART test
                case 70:
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    Header_Def.stHeader = "Radar SART #" + Header_Def.Unit_No +
                            " Date/Time: " + Header_Def.TestTime;
                    Header_Def.stGroup_type = "RADAR-SART";
                    break;

                case 71:
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    Header_Def.stHeader = "VHF #" + Header_Def.Unit_No +
                            " Deviation  Date/Time: " + Header_Def.TestTime;
                    Header_Def.stGroup_type = "VHF";
                    break;

                case 72:
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    Header_Def.stHeader = "AIS #" + Header_Def.Unit_No +
                            " Pilot  Date/Time: " + Header_Def.TestTime;
                    Header_Def.stGroup_type = "AIS";
                    break;

                case 73:  // TELEX Mode
                    // TELEX records move every field along by one byte: characters 2 and 3 hold a
                    // subtype, 4 and 5 the unit number, and the test time starts at offset 6.
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(6, 10));
                    // This replaces the unit number set before the switch by Get_Unit_No4.
                    Header_Def.Unit_No = int.Parse(Hex_Data.Substring(4, 2), NumberStyles.HexNumber);
                    // The subtype picks the label: "0C" to "0E" (12 to 14) give NAVTEX and "4B"
                    // (75) gives TELEX. A subtype that matches no branch leaves stHeader and
                    // stGroup_type as the clear at the start left them.
                    int iSubType = int.Parse(Hex_Data.Substring(2, 2), NumberStyles.HexNumber);

                    if ((iSubType >= 12) && (iSubType <= 14))
                    {
                        Header_Def.stHeader = "NAVTEX #" + Header_Def.Unit_No +
                            " Received  Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "NAVTEX";
                    }
                    else if ((iSubType >= 1) && (iSubType <= 6))
                    {
                        // MF/HF subtypes mask the unit to five bits and subtype 48 masks it to
                        // four; the other subtypes print it whole.
                        Header_Def.stHeader = "MF/HF #" + (Header_Def.Unit_No & 0x1F) +
                            " Received  Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "MF/HF";
                    }
                    else if (iSubType == 7)
                    {
                        Header_Def.stHeader = "VHF #" + Header_Def.Unit_No +
                            " Received  Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "VHF";
                    }
                    else if (iSubType == 48)
                    {
                        Header_Def.stHeader = "AIS #" + (Header_Def.Unit_No & 0x0F) +
                            " Received OK  Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "AIS";
                    }
                    else if (iSubType == 75)
                    {
                        Header_Def.stHeader = "TELEX #" + Header_Def.Unit_No +
                            " Received OK  Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "TELEX";
                    }
                    else if (iSubType == 49)
                    {
                        Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(6, 10));
                        // Subtype 49 ("31") produces the same AIS Pilot wording as type 72, but
                        // with the unit number taken from the TELEX position.
                        Header_Def.stHeader = "AIS #" + Header_Def.Unit_No +
                                " Pilot  Date/Time: " + Header_Def.TestTime;
                        Header_Def.stGroup_type = "AIS";
                    }
                    break;

                case 74:
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    // Type 74 prints the MF/HF unit number whole, unlike types 1 to 9, which mask
                    // it to five bits.
                    Header_Def.stHeader = "MF/HF #" + Header_Def.Unit_No +
                            " power  Date/Time: " + Header_Def.TestTime;
                    Header_Def.stGroup_type = "MF/HF";
                    break;

                //23 - FRQ Check IC-710 Idle
                //24 - FRQ Check IC-710 Mic
                //25 - FRQ Check IC-710 Knob
                //26 - FRQ Check IC-710 Kepad
                //27 - FRQ Check DSC Knob
                //28 - FRQ Check DSC Volume
                //29 - FRQ Check DSC Squelch
                //34 - IC-M710PRO GPS BUSY
                //35 - IC-M710PRO AIS1 BUSY
                //36 - IC-M710PRO AIS2 BUSY
                //37 - IC-M710PRO GPS & AIS BUSY
                //38 - IC-M710PRO AIS BUSY
                //39 - IC-M710 Scan DSC2I
                //40 - Automatic scan test, Call channel change 16<>CH DUAL WATCH
                //41 - Automatic scan test, Call channel change 70<>CH DUAL WATCH
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                {       
                    // Besides the usual test time, this group reads single digits at offsets 17 to
                    // 41, so a shorter record throws here.
                    Header_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    // FRQ stays the group only for unit 0; any other unit switches the group to
                    // VHF below.
                    Header_Def.stGroup_type = "FRQ";
                    
                    // Reads nine single hex digits at the odd offsets 17 to 33 and joins their
                    // decimal values, adding commas after offsets 21 and 27; digits
                    // 1,2,3,4,5,6,7,8,9 give "123,456,789".
                    for (int ii = 17; ii < 34; ii += 2)
                    {
                        // A digit above 9 adds two characters, so "A" contributes "10" and the
                        // text grows longer than nine digits.
                        stFRQ += int.Parse(Hex_Data.Substring(ii, 1), NumberStyles.HexNumber).ToString();
                        if (ii == 21 || ii == 27)
                            stFRQ += ",";
                    }
                    // Collects the single hex digits at offsets 35, 37, 39 and 41 into stBP in the
                    // same way.
                    for (int ii = 35; ii < 42; ii += 2)
                        stBP += int.Parse(Hex_Data.Substring(ii, 1), NumberStyles.HexNumber).ToString();

                    // Unit 0 gets a plain RF header that carries the frequency text; any other
                    // unit gets a VHF header without it.
                    if (Header_Def.Unit_No == 0)
                    {
                        Header_Def.stHeader = "RF " + stFRQ + " Hz Date/Time: " + Header_Def.TestTime;
                    }
                    else
                    {
                        Header_Def.stHeader = "VHF #" + Header_Def.Unit_No + 
                            " RF + power  Date/Time: " + Header_Def.TestTime;

                        Header_Def.stGroup_type = "VHF";
                    }
                    break;
                }

                // Unknown type
                default:
                    // Unrecognised types get only this header, with no test time and no group set
                    // here; type "63" gives "Unknown type: 99  #" followed by the unit number.
                    Header_Def.stHeader = "Unknown type: " + Header_Def.UNIT_Type + "  #" + Header_Def.Unit_No;
                    break;
            }
        }
    }
}
