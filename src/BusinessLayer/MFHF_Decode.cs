/*
 * Turns one hex-encoded MF/HF record into fields of the MFHFDataDefinition held by the decoder,
 * and callers read the results through MFHFdatadefinition after each Decode_MFHF_String call. The
 * first byte picks the path. DSC records go through Decode_DSC_String, which fills per-frequency
 * arrays and the status and frequency text that the header then uses; the other two kinds are
 * decoded inline. Fields sit at fixed character offsets, so a shorter record makes Substring
 * throw, and a non-hex digit makes the parse throw. Get_2_String and the two private converters
 * turn raw numbers into display text.
 */
using System;

namespace BusinessLayer
{
    /// <summary>
    /// Decodes one MF/HF instrument record at a time into the shared MFHFDataDefinition;
    /// per-frequency arrays are indexed by the record's leading byte, and each record clears the
    /// data set first.
    /// </summary>
    public class MFHF_Decode
    {
        /// <summary>
        /// The decoder's only result object: every decode writes into it, so a later record
        /// overwrites what an earlier one left, and the property below hands out this same
        /// instance.
        /// </summary>
        MFHFDataDefinition MFHF_Def = null;
        AISDecodeFunctions clAISDecodeFunction = null;
        public MFHF_Decode()
        {
            MFHF_Def = new MFHFDataDefinition();
            clAISDecodeFunction = new AISDecodeFunctions();
            MFHF_Def.Clear_All_Info();
        }

        public void MFHF_Data_Clear()
        {
            MFHF_Def.Clear_All_Info();
        }

        public MFHFDataDefinition MFHFdatadefinition
        {
            get
            {
                return MFHF_Def;
            }
        }

        /// <summary>
        /// Reads a two-digit hex byte and returns its decimal value padded to at least two
        /// characters, e.g. "05" gives "05" and "1A" gives "26"; values of 100 or more stay three
        /// digits.
        /// </summary>
        public string Get_2_String(string stInput)
        {
            string stResult = Int32.Parse(stInput, System.Globalization.NumberStyles.HexNumber).ToString();
            if (stResult.Length < 2)
            {
                stResult = "0" + stResult;
            }
            return (stResult);
        }

        public void Decode_MFHF_String(string Hex_Data)
        {
            int iPowerRange;

            MFHF_Def.Clear_All_Info();

            MFHF_Def.MFHF_Unit_No = clAISDecodeFunction.Get_Unit_No(Hex_Data);
            MFHF_Def.Clear_All_Info();
            // Byte 0 (characters 0-1) is the record kind and, for DSC records, also the frequency
            // slot that indexes the arrays.
            MFHF_Def.Unit_Frq = Int32.Parse(Hex_Data.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            MFHF_Def.MFHF_Unit_No = clAISDecodeFunction.Get_Unit_No(Hex_Data) & 0x1f;

            // Kinds 1 to 6, 8 and 9 are DSC records, 73 is a received report and 74 is a power
            // reading; any other value sets nothing beyond the unit number and kind.
            switch (MFHF_Def.Unit_Frq)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 8:
                case 9:
                    MFHF_Def.iGroup = 1;
                    MFHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    // This call must come before the header is built, because the header reads the
                    // stUnit_Frq and stDSC_STATUS that it fills for this slot.
                    Decode_DSC_String(Hex_Data);
                    MFHF_Def.stHeader = "MF/HF #" + (MFHF_Def.MFHF_Unit_No & 0x1f).ToString() + " " +
                    MFHF_Def.stUnit_Frq[MFHF_Def.Unit_Frq] + " DSC " + MFHF_Def.stDSC_STATUS[MFHF_Def.Unit_Frq] + " DSC  Time: " + MFHF_Def.TestTime;
                    break;
                case 73:
                    MFHF_Def.iGroup = 2;
                    // This kind carries one extra byte before the time, so the time starts at
                    // character 6 and the unit number comes from characters 4-5 instead of
                    // Get_Unit_No.
                    MFHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(6, 10));
                    MFHF_Def.MFHF_Unit_No = Int32.Parse(Hex_Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber) & 0x1f;
                    // Byte 1 replaces the kind as the slot, so the received status and frequency
                    // text land at the index of the reported frequency, e.g. 5 gives "12.577 MHz".
                    MFHF_Def.Unit_Frq = Int32.Parse(Hex_Data.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    MFHF_Def.stReceiveStatus[MFHF_Def.Unit_Frq] = clAISDecodeFunction.Get_Received_Status(Int32.Parse(Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber));
                    MFHF_Def.stReceive_Frq[MFHF_Def.Unit_Frq] = Convert_to_MFHF_Frq(MFHF_Def.Unit_Frq);
                    MFHF_Def.stHeader = "MF/HF #" + (MFHF_Def.MFHF_Unit_No & 0x1f).ToString() + "  Frq: " + MFHF_Def.stReceive_Frq[MFHF_Def.Unit_Frq] + " DSC received " + MFHF_Def.stReceiveStatus[MFHF_Def.Unit_Frq] + "  " + MFHF_Def.TestTime;
                    break;
                case 74:
                    MFHF_Def.iGroup = 3;
                    MFHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    // Characters 26-27 give the power range slot that indexes the forward, reverse
                    // and VSWR arrays; the three readings are 16-bit hex values at characters 14,
                    // 18 and 22.
                    iPowerRange = Int32.Parse(Hex_Data.Substring(26, 2), System.Globalization.NumberStyles.HexNumber);
                    MFHF_Def.iForward[iPowerRange] = Int32.Parse(Hex_Data.Substring(14, 4), System.Globalization.NumberStyles.HexNumber);
                    MFHF_Def.iReverse[iPowerRange] = Int32.Parse(Hex_Data.Substring(18, 4), System.Globalization.NumberStyles.HexNumber);
                    MFHF_Def.iVSWR[iPowerRange] = Int32.Parse(Hex_Data.Substring(22, 4), System.Globalization.NumberStyles.HexNumber);
                    MFHF_Def.stPowerRange[iPowerRange] = Convert_to_MFHF_PowerRange(iPowerRange);
                    MFHF_Def.stHeader = " #" + MFHF_Def.MFHF_Unit_No + " Fwd: " + MFHF_Def.iForward[iPowerRange] + "Watt pep Rev: " +
                        MFHF_Def.iReverse[iPowerRange] + " Watt pep " + MFHF_Def.stPowerRange[iPowerRange] + " Time: " + MFHF_Def.TestTime;
                    break;
            }
        }

        /// <summary>
        /// Decodes a DSC record whose byte 0 is its slot. The length byte at characters 14-15
        /// counts message bytes from character 18, and the format byte at 20-21 picks one of three
        /// layouts, each written into the arrays at that slot; five four-digit decimal measurement
        /// fields follow the message.
        /// </summary>
        public void Decode_DSC_String(string DSC_Hex_Data)
        {
            int iStatus;
            int iLoop;
            int iMsgBit;

            iStatus = Int32.Parse(DSC_Hex_Data.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            iMsgBit = Int32.Parse(DSC_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
            MFHF_Def.iDSC_Length[iStatus] = iMsgBit;
            // The self ID is built by shifting in digits, so it starts from zero; only formats
            // 120, 112 and 116 add to it.
            MFHF_Def.ui64SelfId_MMSI[iStatus] = 0;
            MFHF_Def.MFHF_Unit_No = clAISDecodeFunction.Get_Unit_No(DSC_Hex_Data) & 0x1f;


            // Decode Format
            MFHF_Def.iDSC_Format[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(20, 2), System.Globalization.NumberStyles.HexNumber);
            if (MFHF_Def.iDSC_Format[iStatus] == 120)
            {
                for (iLoop = 22; iLoop < 32; iLoop = iLoop + 2)
                {
                    // Each byte is read as a value from 0 to 99 and appended as two decimal
                    // digits, so bytes 0x17 0x2D 0x43 0x59 0x00 build 2345678900.
                    MFHF_Def.D_DSCMMSI[iStatus] = (MFHF_Def.D_DSCMMSI[iStatus] * 100) + UInt64.Parse(DSC_Hex_Data.Substring(iLoop, 2), System.Globalization.NumberStyles.HexNumber);
                }

                for (iLoop = 34; iLoop < 44; iLoop = iLoop + 2)
                {
                    MFHF_Def.ui64SelfId_MMSI[iStatus] = (MFHF_Def.ui64SelfId_MMSI[iStatus] * 100) + UInt64.Parse(DSC_Hex_Data.Substring(iLoop, 2), System.Globalization.NumberStyles.HexNumber);
                }
                MFHF_Def.iDSC_Category[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(32, 2), System.Globalization.NumberStyles.HexNumber);
                MFHF_Def.iDSC_1_Telecommand[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(44, 2), System.Globalization.NumberStyles.HexNumber);
                MFHF_Def.iDSC_2_Telecommand[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(46, 2), System.Globalization.NumberStyles.HexNumber);
                // Six data bytes at characters 48-59 are joined as two-digit decimal values
                // separated by spaces.
                MFHF_Def.stDSC_Data[iStatus] = Get_2_String(DSC_Hex_Data.Substring(48, 2)) + " ";
                MFHF_Def.stDSC_Data[iStatus] = MFHF_Def.stDSC_Data[iStatus] + Get_2_String(DSC_Hex_Data.Substring(50, 2)) + " ";
                MFHF_Def.stDSC_Data[iStatus] = MFHF_Def.stDSC_Data[iStatus] + Get_2_String(DSC_Hex_Data.Substring(52, 2)) + " ";
                MFHF_Def.stDSC_Data[iStatus] = MFHF_Def.stDSC_Data[iStatus] + Get_2_String(DSC_Hex_Data.Substring(54, 2)) + " ";
                MFHF_Def.stDSC_Data[iStatus] = MFHF_Def.stDSC_Data[iStatus] + Get_2_String(DSC_Hex_Data.Substring(56, 2)) + " ";
                MFHF_Def.stDSC_Data[iStatus] = MFHF_Def.stDSC_Data[iStatus] + Get_2_String(DSC_Hex_Data.Substring(58, 2));

                // Up to two more bytes are appended, each only while it is below 100; the second
                // is checked only if the first passed, and the first always adds a trailing space.
                if (Int32.Parse(DSC_Hex_Data.Substring(60, 2), System.Globalization.NumberStyles.HexNumber) < 100)
                {
                    MFHF_Def.stDSC_Data[iStatus] = MFHF_Def.stDSC_Data[iStatus] + " " + Get_2_String(DSC_Hex_Data.Substring(60, 2)) + " ";
                    if (Int32.Parse(DSC_Hex_Data.Substring(62, 2), System.Globalization.NumberStyles.HexNumber) < 100)
                    {
                        MFHF_Def.stDSC_Data[iStatus] = MFHF_Def.stDSC_Data[iStatus] + Get_2_String(DSC_Hex_Data.Substring(62, 2));
                    }
                }

            }
            else if (MFHF_Def.iDSC_Format[iStatus] == 112)
            {
                // This layout has no address, so the first five digit bytes go straight into the
                // self ID, followed by the nature code, a 10-character coordinate field, a
                // 4-character UTC time and the communication byte.
                for (iLoop = 22; iLoop < 32; iLoop = iLoop + 2)
                {
                    MFHF_Def.ui64SelfId_MMSI[iStatus] = (MFHF_Def.ui64SelfId_MMSI[iStatus] * 100) + UInt64.Parse(DSC_Hex_Data.Substring(iLoop, 2), System.Globalization.NumberStyles.HexNumber);
                }
                MFHF_Def.iDSC_NatureOfDistress[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(32, 2), System.Globalization.NumberStyles.HexNumber);
                MFHF_Def.stDistressCoordinates[iStatus] = clAISDecodeFunction.GetCoordinates(DSC_Hex_Data.Substring(34, 10));
                MFHF_Def.stTimeUTC[iStatus] = clAISDecodeFunction.Get_DSC_UTC(DSC_Hex_Data.Substring(44, 4));
                MFHF_Def.iDSC_Sub_Communication[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(48, 2), System.Globalization.NumberStyles.HexNumber);
            }
            else if (MFHF_Def.iDSC_Format[iStatus] == 116)
            {
                // Here the category comes first at characters 22-23 and the address bytes follow
                // at 24-33, then the telecommand, the self ID at 36-45, and the same distress
                // fields as format 112 shifted by 14 characters.
                for (iLoop = 24; iLoop < 34; iLoop = iLoop + 2)
                {
                    MFHF_Def.D_DSCMMSI[iStatus] = (MFHF_Def.D_DSCMMSI[iStatus] * 100) + UInt64.Parse(DSC_Hex_Data.Substring(iLoop, 2), System.Globalization.NumberStyles.HexNumber);
                }
                MFHF_Def.iDSC_Category[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(22, 2), System.Globalization.NumberStyles.HexNumber);
                MFHF_Def.iDSC_1_Telecommand[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(34, 2), System.Globalization.NumberStyles.HexNumber);

                for (iLoop = 36; iLoop < 46; iLoop = iLoop + 2)
                {
                    MFHF_Def.ui64SelfId_MMSI[iStatus] = (MFHF_Def.ui64SelfId_MMSI[iStatus] * 100) + UInt64.Parse(DSC_Hex_Data.Substring(iLoop, 2), System.Globalization.NumberStyles.HexNumber);
                }
                MFHF_Def.iDSC_NatureOfDistress[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(46, 2), System.Globalization.NumberStyles.HexNumber);
                MFHF_Def.stDistressCoordinates[iStatus] = clAISDecodeFunction.GetCoordinates(DSC_Hex_Data.Substring(48, 10));
                MFHF_Def.stTimeUTC[iStatus] = clAISDecodeFunction.Get_DSC_UTC(DSC_Hex_Data.Substring(58, 4));
                MFHF_Def.iDSC_Sub_Communication[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(62, 2), System.Globalization.NumberStyles.HexNumber);
            }


            // Decode DSC ECC and EOS
            MFHF_Def.iDSC_EOS[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(iMsgBit * 2 - 4 + 18, 2), System.Globalization.NumberStyles.HexNumber);
            MFHF_Def.iDSC_ECC[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(iMsgBit * 2 - 2 + 18, 2), System.Globalization.NumberStyles.HexNumber);

            // A zero byte at characters 16-17 marks the test as passed, and any other value marks
            // it failed.
            if (Int32.Parse(DSC_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber) == 0)
            {
                MFHF_Def.stDSC_STATUS[iStatus] = "OK";
            }
            else
            {
                MFHF_Def.stDSC_STATUS[iStatus] = "Failed";
            }

            // Now points just past the message, where the measurement block starts, e.g. a length
            // of 20 gives character 58.
            iMsgBit = iMsgBit * 2 + 18;
            // Carrier in hertz for each slot; the base is 1700 below it and is added to the mark
            // and space readings, so slot 1 with a reading of 0085 gives 2185800 + 85 = 2185885.
            int[] ifrq = { 0, 2187500, 4207500, 6312000, 8414500, 12577000, 16804500, 0, 2177000, 2189500 };
            int ifrq1 = 0;
            ifrq1 = ifrq[iStatus] - 1700;
            MFHF_Def.stUnit_Frq[iStatus] = ((double)ifrq[iStatus] / 1000000).ToString() + " MHz";
            // These four-character fields are parsed as decimal digits, while the rest of the
            // record is parsed as hex.
            MFHF_Def.MFHF_MARK_FRQ[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(iMsgBit, 4), System.Globalization.NumberStyles.Integer) + ifrq1;
            MFHF_Def.MFHF_SPACE_FRQ[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(iMsgBit + 4, 4), System.Globalization.NumberStyles.Integer) + ifrq1;
            MFHF_Def.iDSCForward[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(iMsgBit + 8, 4), System.Globalization.NumberStyles.Integer);
            MFHF_Def.iDSCReverse[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(iMsgBit + 12, 4), System.Globalization.NumberStyles.Integer);
            MFHF_Def.iDSCVSWR[iStatus] = Int32.Parse(DSC_Hex_Data.Substring(iMsgBit + 16, 4), System.Globalization.NumberStyles.Integer);
            // In tenths; e.g. a reading of 0015 becomes 1.5.
            MFHF_Def.iDSCVSWR[iStatus] = MFHF_Def.iDSCVSWR[iStatus] / 10;

            // Sets TestTime from characters 4-13 just as Decode_MFHF_String does, so the value is
            // present when this method is called on its own.
            MFHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(DSC_Hex_Data.Substring(4, 10));


            // Test DSC
            if (MFHF_Def.iDSC_Format[iStatus] == 120)
            {
                if (MFHF_Def.iDSC_Category[iStatus] == 108)
                {
                    if (MFHF_Def.iDSC_1_Telecommand[iStatus] == 118)
                    {
                        MFHF_Def.stDSC_Type[iStatus] = "Test";
                        if (MFHF_Def.iDSC_EOS[iStatus] == 122)
                        {
                            MFHF_Def.stDSC_Type[iStatus] = MFHF_Def.stDSC_Type[iStatus] + " acknowledgement";
                        }
                    }
                }
            }
        }

        private string Convert_to_MFHF_PowerRange(int iFrq)
        {
            int[] ifrqrange = { 20, 25, 40, 42, 60, 63, 81, 83, 122, 124, 163, 163, 187, 189, 220, 222, 250, 252, 0, 0 };
            // The table holds pairs of tenths of a MHz; slots above 8 all map to the final 0 - 0
            // pair, and e.g. slot 1 gives "4 - 4.2 MHz".
            if (iFrq > 8)
            {
                iFrq = 9;
            }
            // Slot 4, for example, reads positions 8 and 9, which are 122 and 124, and gives "12.2
            // - 12.4 MHz".
            float fresult = ((float)ifrqrange[iFrq * 2]) / 10;
            return fresult.ToString() + " - " + (((float)ifrqrange[iFrq * 2 + 1]) / 10).ToString() + " MHz";
        }

        private string Convert_to_MFHF_Frq(int iFrq)
        {
            // Slots 0 and 7 and anything above 9 give "0 MHz", and slot 8, for example, gives
            // "2.177 MHz".
            if (iFrq > 9)
            {
                iFrq = 10;
            }
            int[] ifrq = { 0, 2187500, 4207500, 6312000, 8414500, 12577000, 16804500, 0, 2177000, 2189500, 0, 0 };
            return ((double)ifrq[iFrq] / 1000000).ToString() + " MHz";
        }
    }
}
