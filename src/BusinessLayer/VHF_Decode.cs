/*
 * Decodes hex-encoded VHF and DSC test reports into one shared VHFDataDefinition and builds a
 * one-line text header for each. Decode_VHF_String reads the first byte as a report code and picks
 * a branch by it. Each branch parses fixed character offsets of the hex string into that object;
 * the DSC and ATIS branches hand the same string to Decode_DSC_String, which fills arrays indexed
 * by the report code. Numeric fields pass through CalculateVSWR and Convert_to_VHF_DEF_Frq, while
 * times, unit numbers, positions and statuses come from AISDecodeFunctions. stHeader is rewritten
 * on every call, and the public Get_..._Text methods turn decoded DSC codes into labels.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer
{
    public class VHF_Decode
    {
       
        #region _private Variables_

        /// <summary>
        /// The single result object that every decode writes into and that VHFdatadefinition hands
        /// out; its arrays are indexed by report code, frequency index or group number, depending
        /// on the branch.
        /// </summary>
        private VHFDataDefinition VHF_Def;
        /// <summary>
        /// Helper that parses unit numbers, test times, received status, coordinates and DSC UTC
        /// from parts of the hex string.
        /// </summary>
        private AISDecodeFunctions clAISDecodeFunction;

        #endregion
        /// <summary>
        /// Both helpers are created here, so a decoder can be used right after construction, and
        /// the result object starts cleared.
        /// </summary>
        public VHF_Decode()
        {
            VHF_Def = new VHFDataDefinition();
            clAISDecodeFunction = new AISDecodeFunctions();
            VHF_Def.Clear_All_Info();

        }
        /// <summary>
        /// Resets the shared result object through Clear_All_Info without creating a new one.
        /// </summary>
        public void VHF_Data_Clear()
        {
            VHF_Def.Clear_All_Info();
        }


        #region _public Properties_

        /// <summary>
        /// Exposes the object that decoding fills; read it after Decode_VHF_String to get the
        /// header and the decoded fields.
        /// </summary>
        public VHFDataDefinition VHFdatadefinition
        {
            get { return VHF_Def; }
        }
        /// <summary>
        /// Turns a hex byte into its decimal text, padded to at least two digits: "05" gives "05",
        /// "0A" gives "10" and "64" gives "100", with no trimming. Non-hex or empty input makes
        /// Int32.Parse throw.
        /// </summary>
        public string Get_2_String(string stInput)
        {
            string stTemp;

            stTemp = Int32.Parse(stInput, System.Globalization.NumberStyles.HexNumber).ToString();
            if (stTemp.Length < 2)
            {
                stTemp = "0" + stTemp;
            }
            return stTemp;
        }
        #endregion



        /// <summary>
        /// Decode VHF hex data string
        /// </summary>
        /// <param name="Hex_Data"></param>
        public void Decode_VHF_String(string Hex_Data)
        {   int iFrq=0;
            int i = 0;
            #region _decode VHF Message_
            VHF_Def.Clear_All_Info();
            VHF_Def.VHF_Unit_No = clAISDecodeFunction.Get_Unit_No(Hex_Data);
            #endregion
            #region _Decode VHF Data_

            //
            // Decode Test report
            //
            VHF_Def.Clear_All_Info();

            // The first hex byte, characters 0-1, is the report code that selects the branch; for
            // example "07..." is a DSC test and "45..." a DSC power report, since 0x45 is 69.
            VHF_Def.Unit_Frq = Int32.Parse(Hex_Data.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            VHF_Def.VHF_Unit_No = clAISDecodeFunction.Get_Unit_No(Hex_Data);
            // Every branch sets stHeader. Offsets below are character positions in the hex string,
            // two characters per byte, and a string too short for a branch's highest offset makes
            // Substring throw ArgumentOutOfRangeException.
            switch (VHF_Def.Unit_Frq )
            {
                //
                // VHF DSC test
                //
                case 7:
                    // iGroup tells readers which kind of report the object now holds: 1 DSC, 2
                    // ATIS, 3 RX, 4 deviation, 5 power, 6 DSC power.
                    VHF_Def.iGroup = 1;
                    // Characters 4-13, five bytes, carry the test time; Decode_DSC_String reads
                    // the same range again at its end.
                    VHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    // Must run before the header is built, because it fills stUnit_Frq[7] and
                    // stDSC_STATUS[7], which the header reads through Unit_Frq.
                    Decode_DSC_String(Hex_Data);
                    // Only the low five bits of the unit number are shown. stUnit_Frq[7] holds
                    // "CH70-156.525 MHz" from Convert_to_VHF_DEF_Frq.
                    VHF_Def.stHeader = "VHF #" + (VHF_Def.VHF_Unit_No & 0x1F) + " " + VHF_Def.stUnit_Frq[VHF_Def.Unit_Frq] + " DSC " + VHF_Def.stDSC_STATUS[VHF_Def.Unit_Frq] + " Date/Time: " + VHF_Def.TestTime;
                    break;

                //
                // VHF ATIS test
                //
                case 10:
                case 11:
                    


                    // Codes 10 and 11 share this branch but keep separate array slots, so ATIS
                    // results for both can coexist; code 10 maps to CH6-156.300 MHz and 11 to
                    // CH8-156.400 MHz.
                    VHF_Def.iGroup = 2;
                    VHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    Decode_DSC_String(Hex_Data);
                    VHF_Def.stHeader = "ATIS #" + (VHF_Def.VHF_Unit_No & 0x1F) + " " + VHF_Def.stUnit_Frq[VHF_Def.Unit_Frq] + " DSC " + VHF_Def.stDSC_STATUS[VHF_Def.Unit_Frq] + " DSC  Date/Time: " + VHF_Def.TestTime;
                    break;

                //
                // VHF RX test
                //
                case 73:
                    // RX reports use another layout: byte 1 is the frequency index, byte 2 the
                    // unit number, the time sits at characters 6-15 and the received status byte
                    // at 16-17.
                    VHF_Def.iGroup = 3;


                    // iFrq and Unit_Frq get the same byte; iFrq indexes the writes below and
                    // Unit_Frq the reads in the header, so both refer to the same slots.
                    iFrq = Int32.Parse(Hex_Data.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    VHF_Def.Unit_Frq = Int32.Parse(Hex_Data.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    VHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(6, 10));
                    // Here the unit number comes straight from byte 2 rather than from
                    // Get_Unit_No.
                    VHF_Def.VHF_Unit_No = Int32.Parse(Hex_Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    VHF_Def.stReceiveStatus[iFrq] = clAISDecodeFunction.Get_Received_Status(Int32.Parse(Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber));

                    // Frequency index 4, for example, gives "CH16-156.800 MHz".
                    VHF_Def.stReceive_Frq[iFrq] = Convert_to_VHF_DEF_Frq(VHF_Def.Unit_Frq);
                    // Only the low five bits of the unit number appear in the header.
                    VHF_Def.stHeader = "VHF #" + (VHF_Def.VHF_Unit_No & 0x1F) + "  Frq: " + VHF_Def.stReceive_Frq[VHF_Def.Unit_Frq] + " Received " + VHF_Def.stReceiveStatus[VHF_Def.Unit_Frq] + "  " + VHF_Def.TestTime;
                    break;

                //
                // VHF DEVIATION test
                //
                case 71:
                    VHF_Def.iGroup = 4;
                    // Deviation reports put the frequency index in the byte at characters 16-17.
                    iFrq = Int32.Parse(Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber);
                    if (iFrq > 50) // if error in report frequency
                    {
                        // Values above 50 are shifted down by 0x39 (57), so 0x3A (58) becomes
                        // index 1 and 0x3F (63) becomes 6.
                        iFrq = iFrq - 0x39;
                    }
                    VHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    // The deviation byte at 14-15 is in tenths of a kHz: 0x32 (50) prints as 5
                    // kHz.
                    VHF_Def.iDeviation[iFrq] = Int32.Parse(Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                    VHF_Def.stDeviationFrq[iFrq] = Convert_to_VHF_DEF_Frq(iFrq);

                    // Unlike the DSC headers, this one shows the full unit number, not its low
                    // five bits.
                    VHF_Def.stHeader = "VHF #" + VHF_Def.VHF_Unit_No + " Frq: " + VHF_Def.stDeviationFrq[iFrq] + " Deviation " + (VHF_Def.iDeviation[iFrq] / 10.0).ToString() + " kHz Date/Time: " + VHF_Def.TestTime;
                    break;

                //
                // VHF Power DSC test
                //
                case 69:
                    // DSC power results use slot 6 of the power arrays, apart from the plain power
                    // test in slot 5; iPowerFrqDone marks the slot as filled by storing its own
                    // group number.
                    VHF_Def.iGroup = 6;
                    VHF_Def.iPowerFrqDone[VHF_Def.iGroup] = VHF_Def.iGroup;
                    VHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    // Forward and reverse are two-byte values in tenths of a watt, at characters
                    // 14-17 and 18-21.
                    VHF_Def.iPowerForward[VHF_Def.iGroup] = Int32.Parse(Hex_Data.Substring(14, 4), System.Globalization.NumberStyles.HexNumber);
                    VHF_Def.iPowerReverse[VHF_Def.iGroup] = Int32.Parse(Hex_Data.Substring(18, 4), System.Globalization.NumberStyles.HexNumber);
                    VHF_Def.iPowerVSWR[VHF_Def.iGroup] = CalculateVSWR(VHF_Def.iPowerForward[VHF_Def.iGroup], VHF_Def.iPowerReverse[VHF_Def.iGroup]);
                    // VSWR is stored times 100, so forward 0x0064 and reverse 0x000A print as 10
                    // W, 1 W and VSWR 1.91.
                    VHF_Def.stHeader = "VHF Power #" + VHF_Def.VHF_Unit_No + " Fwd: " + (VHF_Def.iPowerForward[VHF_Def.iGroup] / 10.0).ToString() + " Watt Ref: " + (VHF_Def.iPowerReverse[VHF_Def.iGroup] / 10.0).ToString() + " Watt VSWR: " + (VHF_Def.iPowerVSWR[VHF_Def.iGroup] / 100.0).ToString() + " Date/Time: " + VHF_Def.TestTime;
                    break;

                //
                // VHF Power test
                //
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                    // Codes 23 to 41 are single-channel power tests kept in slot 5, which the
                    // power group branch below also writes.
                    VHF_Def.iGroup = 5;
                    VHF_Def.iPowerFrqDone[VHF_Def.iGroup] = VHF_Def.iGroup;
                    VHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    VHF_Def.stPower_Frq[VHF_Def.iGroup] = ""; // only one chanell turned on
                    // Takes the odd-position characters 17, 19, ..., 33, nine in all, and appends
                    // each as decimal; a digit A-F adds two characters, e.g. B becomes "11".
                    for (i = 17; i < 34; i += 2)
                    {
                        VHF_Def.stPower_Frq[VHF_Def.iGroup] = VHF_Def.stPower_Frq[VHF_Def.iGroup] + Int32.Parse(Hex_Data.Substring(i, 1), System.Globalization.NumberStyles.HexNumber).ToString();
                    }
                    // Level is the two-byte value at 34-37 as decimal text; forward and reverse
                    // follow at 48-51 and 52-55 in tenths of a watt.
                    VHF_Def.stLevel[VHF_Def.iGroup] = Int32.Parse(Hex_Data.Substring(34, 4), System.Globalization.NumberStyles.HexNumber).ToString();
                    VHF_Def.iPowerForward[VHF_Def.iGroup] = Int32.Parse(Hex_Data.Substring(48, 4), System.Globalization.NumberStyles.HexNumber);
                    VHF_Def.iPowerReverse[VHF_Def.iGroup] = Int32.Parse(Hex_Data.Substring(52, 4), System.Globalization.NumberStyles.HexNumber);
                    VHF_Def.iPowerVSWR[VHF_Def.iGroup] = CalculateVSWR(VHF_Def.iPowerForward[VHF_Def.iGroup], VHF_Def.iPowerReverse[VHF_Def.iGroup]);
                    // Unit number 0 leaves the unit out of the header; any other value adds "VHF
                    // #" and the unit in front.
                    if (VHF_Def.VHF_Unit_No == 0) // normal case
                    {
                        VHF_Def.stHeader = "RF: " + VHF_Def.stPower_Frq[VHF_Def.iGroup] + " Fwd: " + ((float)VHF_Def.iPowerForward[VHF_Def.iGroup] / 10).ToString() + "Watt Rev: " + ((float)VHF_Def.iPowerReverse[VHF_Def.iGroup] / 10).ToString() + " VSWR: " + (VHF_Def.iPowerVSWR[VHF_Def.iGroup] / 100.0).ToString() + " Date/Time: " + VHF_Def.TestTime;	//060906
                    }
                    else
                    {
                        VHF_Def.stHeader = "VHF #" + VHF_Def.VHF_Unit_No + " RF: " + VHF_Def.stPower_Frq[VHF_Def.iGroup] + clAISDecodeFunction.Power_To_Text_Watt(VHF_Def.iPowerForward[VHF_Def.iGroup], VHF_Def.iPowerReverse[VHF_Def.iGroup]);
                        VHF_Def.stHeader = "VHF #" + VHF_Def.VHF_Unit_No + " RF: " + VHF_Def.stPower_Frq[VHF_Def.iGroup] + " Fwd: " + ((float)VHF_Def.iPowerForward[VHF_Def.iGroup] / 10).ToString() + "Watt Rev: " + ((float)VHF_Def.iPowerReverse[VHF_Def.iGroup] / 10).ToString() + " VSWR: " + (VHF_Def.iPowerVSWR[VHF_Def.iGroup] / 100.0).ToString() + " Date/Time: " + VHF_Def.TestTime;	//060906
                    }
                    break;
                
                //
                // VHF Power Group 
                // 45000040007568203437
                // 45000040007568 2534353336543231 000a00a4 0014000b 0012 000c 0012 000d00 5400 2037
                
                case 49:
                case 50:
                case 51:
                case 52:
                    // Codes 49 to 52 also use slot 5 but carry no forward or reverse power here;
                    // only the channel digits and the level are decoded.
                    VHF_Def.iGroup = 5;
                    VHF_Def.iPowerFrqDone[VHF_Def.iGroup] = VHF_Def.iGroup;
                    VHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
                    VHF_Def.stPower_Frq[VHF_Def.iGroup] = ""; // only one chanell turned on
                    // Same nine odd-position digits as above, with commas after positions 21 and
                    // 27, giving three groups of three such as "123,456,789" when all digits are
                    // 0-9.
                    for (i = 17; i < 34; i += 2)
                    {
                        VHF_Def.stPower_Frq[VHF_Def.iGroup] = VHF_Def.stPower_Frq[VHF_Def.iGroup] + Int32.Parse(Hex_Data.Substring(i, 1), System.Globalization.NumberStyles.HexNumber).ToString();
                        if ((i == 21) || ( i== 27)) // new group or frq
                        {
                            VHF_Def.stPower_Frq[VHF_Def.iGroup] = VHF_Def.stPower_Frq[VHF_Def.iGroup] + ",";
                        }
                    }
                    // The level comes from the same two bytes at 34-37 as in the single-channel
                    // branch.
                    VHF_Def.stLevel[VHF_Def.iGroup] = Int32.Parse(Hex_Data.Substring(34, 4), System.Globalization.NumberStyles.HexNumber).ToString();


                    // The header shows the report code itself, e.g. 49, instead of a channel name.
                    VHF_Def.stHeader = "VHF " + VHF_Def.Unit_Frq + " 50 #frq# " + VHF_Def.VHF_Unit_No + " Frq: " + VHF_Def.stPower_Frq[VHF_Def.iGroup]+ " Level: " + VHF_Def.stLevel[VHF_Def.iGroup] + " Date/Time: " + VHF_Def.TestTime;	//060906
                    break; 
                default:
                    // Unrecognized codes put the code and the whole input string into the header;
                    // no other field is set in this branch.
                    VHF_Def.stHeader = "Unknown VHF " + VHF_Def.Unit_Frq.ToString() + "  Data: " + Hex_Data;	//060906
                    break;
            }
            #endregion
        }
        /// <summary>
        /// Calculated VSWR (Voltage Standing Wave Ratio)
        /// </summary>
        /// <param name="iForward"></param>
        /// <param name="iReverse"></param>
        /// <returns></returns>
        public int CalculateVSWR(int iForward, int iReverse)
        {
            // Returns VSWR times 100, or 0 when there is no usable reading.
            int iCalcVSWR = 0;
            int index = 0;

            // A forward value of 0 makes the float division yield infinity or NaN, and the cast to
            // int then gives an undefined value, and reverse equal to forward gives index 200. The
            // VSWR is calculated only when forward exceeds reverse; otherwise it stays 0.
            index = (int)Math.Sqrt((double)((float)(iReverse * 40000) / (float)(iForward)));
            // index is 200 times the square root of reverse/forward, the reflection coefficient
            // scaled by 200. With forward above reverse the ratio is below 1, so index stays under
            // 200 and the divisor is positive. Example: forward 100, reverse 10 gives index 63 and
            // (263*100)/137 = 191, i.e. VSWR 1.91.
            if (iForward > iReverse)
                iCalcVSWR = ((200 + index) * 100) / (200 - index);

            if (iForward < iReverse) iCalcVSWR = 0; // no valid signal

            return iCalcVSWR;
        }

        /// <summary>
        /// Decode DSC hex data string
        /// </summary>
        /// <param name="DSC_Hex_Data"></param>
        public void Decode_DSC_String(string DSC_Hex_Data)
        {
            // Fills the DSC arrays of the shared object in the slot named by the report code;
            // Decode_VHF_String calls it for codes 7, 10 and 11. This variable first holds the
            // byte count read at 14-15, then the character offset just past the DSC data.
            int iDataLength = 0;

            // The first byte is the report code and serves as the array index for every field
            // below.
            int iFrq = Int32.Parse(DSC_Hex_Data.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            // The self ID is built by multiplying by 100 and adding, so it has to start at 0.
            VHF_Def.ui64SelfId_MMSI[iFrq] = 0;
            VHF_Def.VHF_Unit_No = clAISDecodeFunction.Get_Unit_No(DSC_Hex_Data);
            // The byte at 14-15 counts the bytes of DSC data that begin at character 18.
            iDataLength = Int32.Parse(DSC_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
            // The format byte at 20-21 selects which layout is parsed below.
            VHF_Def.iDSC_Format[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(20, 2), System.Globalization.NumberStyles.HexNumber);
            // EOS is the second-to-last data byte and ECC the last: with 16 data bytes they sit at
            // characters 46 and 48.
            VHF_Def.iDSC_EOS[iFrq] = Int32.Parse(DSC_Hex_Data.Substring((iDataLength * 2) - 4 + 18, 2), System.Globalization.NumberStyles.HexNumber);
            VHF_Def.iDSC_ECC[iFrq] = Int32.Parse(DSC_Hex_Data.Substring((iDataLength * 2) - 2 + 18, 2), System.Globalization.NumberStyles.HexNumber);
            VHF_Def.stUnit_Frq[iFrq] = Convert_to_VHF_DEF_Frq(iFrq);
            // Five bytes at 22-31 are read as two-digit groups, each added after shifting the
            // total by 100: bytes 23, 11, 45, 67, 80 give 2311456780. The sum builds on the slot's
            // current value.
            for (int i = 22; i < 32; i += 2)
            {
                VHF_Def.D_DSCMMSI[iFrq] = VHF_Def.D_DSCMMSI[iFrq] * 100 + Byte.Parse(DSC_Hex_Data.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
            }
            // ATIS: the status byte at 16-17 is 0 for Ok; any other value is Failed.
            if (VHF_Def.iDSC_Format[iFrq] == 121) // ATIS format
            {
                VHF_Def.stDSC_Data[iFrq] = "ATIS";
                if (Int32.Parse(DSC_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber) == 0) VHF_Def.stDSC_STATUS[iFrq] = "Ok";
                else VHF_Def.stDSC_STATUS[iFrq] = "Failed";


                int iATIS_Index;

                // ToString drops leading zeros, so an address starting with 0 yields fewer digits
                // and can fail the length test below.
                VHF_Def.ATIS_DSCMMSI[iFrq] = VHF_Def.D_DSCMMSI[iFrq].ToString();
                if ((VHF_Def.ATIS_DSCMMSI[iFrq].Length > 8) && (VHF_Def.ATIS_DSCMMSI[iFrq].Substring(0, 1) != "9"))
                {
                    // For addresses of more than eight digits that do not start with 9, digits 5
                    // and 6 are read as a decimal number and replaced by one character at 0x40
                    // plus that number: "2311016780" becomes "2311A6780".
                    iATIS_Index = Int32.Parse(VHF_Def.ATIS_DSCMMSI[iFrq].Substring(4, 2), System.Globalization.NumberStyles.Integer);
                    VHF_Def.ATIS_DSCMMSI[iFrq] = VHF_Def.ATIS_DSCMMSI[iFrq].Substring(0, 4) + (char)(iATIS_Index + 0x40) + VHF_Def.ATIS_DSCMMSI[iFrq].Substring(6, VHF_Def.ATIS_DSCMMSI[iFrq].Length - 6);
                }
            }
            else
            {
                // Distress: the self ID is the same five bytes at 22-31 as the address.
                if (VHF_Def.iDSC_Format[iFrq] == 112)   //DSC format is Distress   
                {
                    for (int i = 22; i < 32; i += 2)
                    {
                        VHF_Def.ui64SelfId_MMSI[iFrq] = VHF_Def.ui64SelfId_MMSI[iFrq] * 100 + Byte.Parse(DSC_Hex_Data.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                    }
                    // The nature of distress is at 32-33, the position comes from the five bytes
                    // at 34-43, UTC from 44-47 and the subsequent communication byte from 48-49.
                    VHF_Def.iDSC_NatureOfDistress[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(32, 2), System.Globalization.NumberStyles.HexNumber);
                    VHF_Def.stDistressCoordinates[iFrq] = clAISDecodeFunction.GetCoordinates(DSC_Hex_Data.Substring(34, 10));
                    VHF_Def.stTimeUTC[iFrq] = clAISDecodeFunction.Get_DSC_UTC(DSC_Hex_Data.Substring(44, 4));
                    VHF_Def.iDSC_Sub_Communication[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(48, 2), System.Globalization.NumberStyles.HexNumber);
                    if (Int32.Parse(DSC_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber) == 0) VHF_Def.stDSC_STATUS[iFrq] = "Ok";
                    else VHF_Def.stDSC_STATUS[iFrq] = "Failed";
                }
                else
                {
                    if (VHF_Def.iDSC_Format[iFrq] == 116) //DSC format is All ships
                    {
                        // All-ships calls carry a category byte at 22, so the address digits start
                        // at 24. They replace the D_DSCMMSI built above from 22.
                        VHF_Def.D_DSCMMSI[iFrq] = 0;
                        for (int i = 24; i < 34; i += 2)
                        {
                            VHF_Def.D_DSCMMSI[iFrq] = VHF_Def.D_DSCMMSI[iFrq] * 100 + Byte.Parse(DSC_Hex_Data.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                        // All ships: category at 22, first telecommand at 34, self ID at 36-45,
                        // nature at 46, position at 48-57, UTC at 58-61 and subsequent
                        // communication at 62-63.
                        VHF_Def.iDSC_Category[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(22, 2), System.Globalization.NumberStyles.HexNumber);
                        VHF_Def.iDSC_1_Telecommand[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(34, 2), System.Globalization.NumberStyles.HexNumber);
                        for (int i = 36; i < 46; i += 2)
                        {
                            VHF_Def.ui64SelfId_MMSI[iFrq] = VHF_Def.ui64SelfId_MMSI[iFrq] * 100 + Byte.Parse(DSC_Hex_Data.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                        VHF_Def.iDSC_NatureOfDistress[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(46, 2), System.Globalization.NumberStyles.HexNumber);
                        VHF_Def.stDistressCoordinates[iFrq] = clAISDecodeFunction.GetCoordinates(DSC_Hex_Data.Substring(48, 10));
                        VHF_Def.stTimeUTC[iFrq] = clAISDecodeFunction.Get_DSC_UTC(DSC_Hex_Data.Substring(58, 4));
                        VHF_Def.iDSC_Sub_Communication[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(62, 2), System.Globalization.NumberStyles.HexNumber);
                        if (Int32.Parse(DSC_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber) == 0) VHF_Def.stDSC_STATUS[iFrq] = "Ok";
                        else VHF_Def.stDSC_STATUS[iFrq] = "Failed";
                    }
                    else //DSC format is individual
                    {
                        // Individual and every other format not handled above: the self ID comes
                        // from the five bytes at 34-43, after the address at 22-31 and the
                        // category at 32-33.
                        for (int i = 34; i < 44; i += 2)
                        {
                            VHF_Def.ui64SelfId_MMSI[iFrq] = VHF_Def.ui64SelfId_MMSI[iFrq] * 100 + Byte.Parse(DSC_Hex_Data.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                        VHF_Def.iDSC_Category[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(32, 2), System.Globalization.NumberStyles.HexNumber);
                        // The two telecommand bytes at 44-47 follow the self ID.
                        VHF_Def.iDSC_1_Telecommand[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(44, 2), System.Globalization.NumberStyles.HexNumber);
                        VHF_Def.iDSC_2_Telecommand[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(46, 2), System.Globalization.NumberStyles.HexNumber);
                        // Six data bytes at 48-59 are shown as two-digit decimal groups separated
                        // by spaces, so 0x01 0x02 ... become "01 02 ...".
                        VHF_Def.stDSC_Data[iFrq] = Get_2_String(DSC_Hex_Data.Substring(48, 2)) + " ";
                        VHF_Def.stDSC_Data[iFrq] = VHF_Def.stDSC_Data[iFrq] + Get_2_String(DSC_Hex_Data.Substring(50, 2)) + " ";
                        VHF_Def.stDSC_Data[iFrq] = VHF_Def.stDSC_Data[iFrq] + Get_2_String(DSC_Hex_Data.Substring(52, 2)) + " ";
                        VHF_Def.stDSC_Data[iFrq] = VHF_Def.stDSC_Data[iFrq] + Get_2_String(DSC_Hex_Data.Substring(54, 2)) + " ";
                        VHF_Def.stDSC_Data[iFrq] = VHF_Def.stDSC_Data[iFrq] + Get_2_String(DSC_Hex_Data.Substring(56, 2)) + " ";
                        VHF_Def.stDSC_Data[iFrq] = VHF_Def.stDSC_Data[iFrq] + Get_2_String(DSC_Hex_Data.Substring(58, 2));
                        // The bytes at 60-61 and 62-63 are appended only while below 100, and the
                        // second is checked only if the first was added; values of 100 and up end
                        // the data. For example 0x0C then 0x7F adds " 12 " and stops.
                        if (Int32.Parse(DSC_Hex_Data.Substring(60, 2), System.Globalization.NumberStyles.HexNumber) < 100)
                        {
                            VHF_Def.stDSC_Data[iFrq] = VHF_Def.stDSC_Data[iFrq] + " " + Get_2_String(DSC_Hex_Data.Substring(60, 2)) + " ";
                            if (Int32.Parse(DSC_Hex_Data.Substring(62, 2), System.Globalization.NumberStyles.HexNumber) < 100)
                            {
                                VHF_Def.stDSC_Data[iFrq] = VHF_Def.stDSC_Data[iFrq] + Get_2_String(DSC_Hex_Data.Substring(62, 2));
                            }
                        }
                        if (Int32.Parse(DSC_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber) == 0) VHF_Def.stDSC_STATUS[iFrq] = "Ok";
                        else VHF_Def.stDSC_STATUS[iFrq] = "Failed";
                        // Only format 120 with category 108 and first telecommand 118 is labelled
                        // Test, and an EOS of 122 marks it as an acknowledgement.
                        if ((VHF_Def.iDSC_Format[iFrq] == 120) && (VHF_Def.iDSC_Category[iFrq] == 108) && (VHF_Def.iDSC_1_Telecommand[iFrq] == 118)) // Format is individual station and category is test
                        {
                            VHF_Def.stDSC_Type[iFrq] = "Test";
                            if (VHF_Def.iDSC_EOS[iFrq] == 122) // DSC Ack
                            {
                                VHF_Def.stDSC_Type[iFrq] = VHF_Def.stDSC_Type[iFrq] + " acknowledgement";
                            }
                        }
                    }
                }
            }
            // Turns the byte count into the character offset right after the data: 16 bytes give
            // 50.
            iDataLength = iDataLength * 2 + 18;
            // The eight characters after the data are read as decimal digits, not hex, so any A-F
            // character there makes Int32.Parse throw.
            VHF_Def.iDSC_Frequency[iFrq] = Int32.Parse(DSC_Hex_Data.Substring(iDataLength, 8), System.Globalization.NumberStyles.Integer);

            int iFW = 0; int iRV = 0;
            // Forward power at offset+12 is read only when the string reaches past offset+16, so a
            // string ending exactly there leaves it 0; reverse at offset+16 likewise needs the
            // string to reach past offset+20.
            if (DSC_Hex_Data.Length > (iDataLength + 16))
            {
                iFW = Int32.Parse(DSC_Hex_Data.Substring(iDataLength + 12, 4), System.Globalization.NumberStyles.HexNumber);
            }

            if (DSC_Hex_Data.Length > (iDataLength + 20))
            {
                iRV = Int32.Parse(DSC_Hex_Data.Substring(iDataLength + 16, 4), System.Globalization.NumberStyles.HexNumber);
            }
            // A forward reading of 2 or less leaves the slot's earlier DSC power and VSWR values
            // untouched.
            if (iFW > 2)
            {
                VHF_Def.iDSCForward[iFrq] = iFW;
                VHF_Def.iDSCReverse[iFrq] = iRV;
                VHF_Def.iDSCVSWR[iFrq] = CalculateVSWR(VHF_Def.iDSCForward[iFrq], VHF_Def.iDSCReverse[iFrq]);
            }
            // TestTime is set from characters 4-13, the same range Decode_VHF_String reads.
            VHF_Def.TestTime = clAISDecodeFunction.Get_Test_Time(DSC_Hex_Data.Substring(4, 10));
        }


        #region _private functions_ hiding
        /// <summary>
        /// Transform index into type of unit and frequency
        /// </summary>
        /// <param name="iFrq"></param>
        /// <returns></returns>
        private string Convert_to_VHF_DEF_Frq(int iFrq)
        {
            // Pairs of channel and kHz. Any index above 7 is folded to 1, or to 0 when it is
            // exactly 10. Index 7 reads the last pair.
            int[] Units_Frq = new int[] { 6, 156300, 8, 156400, 9, 156450, 13, 156650, 16, 156800, 1, 1, 2, 2, 70, 156525 };
            if (iFrq > 7)
            {
                if (iFrq == 10) iFrq = 0;
                else iFrq = 1;
            }
            // Index 3 reads 13 and 156650 and gives "CH13-156.650 MHz": the kHz value is split
            // into whole MHz and the remainder. A negative index throws IndexOutOfRangeException.
            return "CH" + Units_Frq[iFrq * 2] + "-" + (Units_Frq[iFrq * 2 + 1] / 1000).ToString() + "." + (Units_Frq[iFrq * 2 + 1] - (Units_Frq[iFrq * 2 + 1] / 1000) * 1000).ToString() + " MHz";
        }
        #endregion


        #region Decode functions

        /// <summary>
        /// Get text for DSC format
        /// </summary>
        /// <param name="iFormat"></param>
        /// <returns></returns>
        public string Get_Format_Text(int iFormat)
        {
            // Maps a DSC format code to a label; 112, 116, 120 and 121 are the codes
            // Decode_DSC_String branches on, and any value not listed returns "Unknown format".
            string stTemp = "";
            // DSC Format
            switch (iFormat)
            {
                case 102: // 0x66 geographical area
                    stTemp = "Geographical area";
                    break;

                case 112: // Type Distress ack
                    stTemp = "Distress";
                    break;
                case 114: // 0x72
                    stTemp = "Ships having common interest";
                    break;
                case 116: // Type All Ship
                    stTemp = "All ships";
                    break;

                case 120: // 0x78 individual
                    stTemp = "Individual stations";
                    break;

                case 121:
                    stTemp = "ATIS";
                    break;
                case 123: // 0x7b individual 
                    stTemp = "Individual station semi-automatic automatic service";
                    break;
                default:
                    stTemp = "Unknown format";
                    break;
            }
            return stTemp;
        }

        /// <summary>
        /// Get text for DSC category
        /// </summary>
        /// <param name="iCategory"></param>
        /// <returns></returns>
        public string Get_Category_Text(int iCategory)
        {
            // Maps a DSC category code to a label; 108 is the category that, with format 120,
            // marks a Test call in Decode_DSC_String.
            string stTemp = "";
            // DSC Category
            switch (iCategory)
            {
                case 100: // 0x64 routine
                    stTemp = "Routine";
                    break;

                case 112: // 0x70 distress
                    stTemp = "Distress";
                    break;

                case 108: // 0x6c Safety
                    stTemp = "Safety";
                    break;

                case 110: // 0x6e Urgency
                    stTemp = "Urgency";
                    break;
                case 103: // 0x67 VTS
                    stTemp = "VTS";
                    break;

                case 106: //ACS
                    stTemp = "ACS";// Type 106 Ship position  registration updating
                    break;
                default:
                    stTemp = "Unknown category";
                    break;
            }
            return stTemp;
        }

        /// <summary>
        /// Get text for Nature off Distress
        /// </summary>
        /// <param name="iNatureOfDistress"></param>
        /// <returns></returns>
        public string Get_NatureOfDistress_Text(int iNatureOfDistress)
        {
            // Maps a nature-of-distress code; 100 to 110 and 112 have labels, while 111 and all
            // other values fall to the default.
            string stTemp = "";
            switch (iNatureOfDistress)
            {
                case 100: // fire 
                    stTemp = "Fire, explosion";
                    break;

                case 101: // flooding
                    stTemp = "Flooding";
                    break;

                case 102: // collision
                    stTemp = "Collision";
                    break;

                case 103: // grounding
                    stTemp = "Grounding";
                    break;

                case 104: // listing
                    stTemp = "Listing, in danger of capsizin";
                    break;

                case 105: // sinking
                    stTemp = "Sinking";
                    break;

                case 106:// disabled
                    stTemp = "Disabled and adrift";
                    break;

                case 107:
                    stTemp = "Undesignated distress";
                    break;

                case 108: // abandoning ship
                    stTemp = "Abandoning ship";
                    break;

                case 109: // piracy
                    stTemp = "Piracy/armed robbery attack";
                    break;

                case 110: // over board
                    stTemp = "Man overboard";
                    break;
                case 112: // epirb
                    stTemp = "EPIRB emission";
                    break;
                default:
                    stTemp = "Unknown nature of distress";	//060906
                    break;
            }
            return stTemp;
        }

        /// <summary>
        /// Get text for first telecommand
        /// </summary>
        /// <param name="iFirstTelecommand"></param>
        /// <returns></returns>
        public string Get_FirstTelecommand_Text(int iFirstTelecommand)
        {
            // Maps a first telecommand code to a label; 118 is the value Decode_DSC_String
            // requires for a Test call.
            string stTemp = "";

            switch (iFirstTelecommand)
            {
                case 100: // F3E/G3E all modes TP
                    stTemp = "F3E/G3E All modes TP";
                    break;

                case 101: // F3E/G3E duplex TP
                    stTemp = "F3E/G3E duplex TP"; 	//060906
                    break;

                case 103: // Polling
                    stTemp = "Polling";
                    break;

                case 104: // Unable to comply
                    stTemp = "Unable to comply";
                    break;

                case 105: // End of call
                    stTemp = "End of call";
                    break;

                case 106: //data
                    stTemp = "Data";
                    break;

                case 109: // J3E TP
                    stTemp = "J3E TP";	//060906
                    break;

                case 110: // Distress acknowledgement
                    stTemp = "Distress acknowledgement";
                    break;

                case 112: // Distress alert relay
                    stTemp = "Distress alert relay";
                    break;
                case 115: // F1B/J2B TTY-ARQ
                    stTemp = "F1B/J2B TTY-ARQ";	//060906
                    break;

                case 118: // test
                    stTemp = "Test";
                    break;

                case 121: // ship position or ACK
                    stTemp = "Ship position or location registration updating";
                    break;

                case 126: // no information
                    stTemp = "No information";
                    break;

                default:
                    stTemp = "Unknown telecommand";	//060906
                    break;
            }
            return stTemp;
        }

        /// <summary>
        /// Get text for second telecommand or EOS command
        /// </summary>
        /// <param name="iEOS"></param>
        /// <returns></returns>
        public string Get_EOScommand_Text(int iEOS)
        {
            // Maps the EOS byte to a label; 122 is the value Decode_DSC_String reads as an
            // acknowledgement.
            string stTemp = "";

            switch (iEOS )
            {
                case 117: // RQ
                    stTemp = "Ack. RQ";
                    break;

                case 122: // BQ
                    stTemp = "Ack. BQ";
                    break;

                case 127: // EOS
                    stTemp = "EOS";
                    break;

                default:
                    stTemp ="Unknown EOS";
                    break;
            }
            return stTemp;
        }
        /// <summary>
        /// Get text for second telecommand
        /// </summary>
        /// <param name="iSecondTelecommand"></param>
        /// <returns></returns>
        public string Get_SecondTelecommand_Text(int iSecondTelecommand)
        {
            // Maps a second telecommand code: 100-113 and 120-126 have labels, and every gap, such
            // as 114-119, falls to the default.
            string stTemp = "";

            switch (iSecondTelecommand)
            {
                case 100:
                    stTemp = "No reason given";
                    break;
                case 101:
                    stTemp = "Congestion at maritime switching centre";
                    break;
                case 102:
                    stTemp = "Busy";
                    break;
                case 103:
                    stTemp = "Queue indication";
                    break;
                case 104:
                    stTemp = "Station barred";
                    break;
                case 105:
                    stTemp = "No operator available";
                    break;
                case 106:
                    stTemp = "Operator temporarily unavailable";
                    break;
                case 107:
                    stTemp = "Equipment disabled";
                    break;
                case 108:
                    stTemp = "Unable to use proposed channel";
                    break;
                case 109:
                    stTemp = "Unable to use proposed mode";
                    break;
                case 110:
                    stTemp = "Ships and aircraft of States not parties to an armed conflict";
                    break;
                case 111:
                    stTemp = "Medical transports";
                    break;
                case 112:
                    stTemp = "Pay-phone/public call office";
                    break;
                case 113:
                    stTemp = "Facsimile/data according to Rec. ITU-R M.1081";
                    break;
                case 120:
                    stTemp = "No remaining ACS sequential transmission";
                    break;
                case 121:
                    stTemp = "1 time remaining ACS sequential transmission";
                    break;
                case 122:
                    stTemp = "2 time remaining ACS sequential transmission";
                    break;
                case 123:
                    stTemp = "3 time remaining ACS sequential transmission";
                    break;
                case 124:
                    stTemp = "4 time remaining ACS sequential transmission";
                    break;
                case 125:
                    stTemp = "5 time remaining ACS sequential transmission";
                    break;
                case 126:
                    stTemp = "No information";
                    break;
                default:
                    stTemp = "Unknown telecommand";	//060906
                    break;
            }
            return stTemp;
        }
        #endregion
    }
}
