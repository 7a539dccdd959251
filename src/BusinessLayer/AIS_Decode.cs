/*
 * Decodes hex-encoded AIS, DSC and receiver-test records into one shared AisDataDefinition and
 * turns some of the stored codes into display text. Decode_AIS_String reads the message type from
 * the top six bits of the byte at hex offset 16 and clears the definition. It then reads each
 * field by parsing a run of hex digits, dividing or shifting away the bits on its right and
 * masking to the field width. Text fields go through GET_6_BIT_ASCII, two characters per three hex
 * digits. Most branches then find a trailing measurement block through the length byte at offset
 * 14 and store frequency, level, forward and reverse under channel 1 or 2. Decode_DSC_String and
 * Decode_TX_CHECK_String write into the same definition without clearing it, and the remaining
 * public methods only format values the decoders store.
 */
using System;

namespace BusinessLayer
{
    /// <summary>
    /// Holds one AisDataDefinition and one AISDecodeFunctions for its whole life. Every decode call
    /// writes into the same definition, so concurrent calls on one instance would write into the
    /// same object.
    /// </summary>
    public class AIS_Decode
    {
        /// <summary>
        /// The single result object exposed through Aisdatadefinition; every decode method in this
        /// class writes its fields here.
        /// </summary>
        AisDataDefinition AIS_Def;

        /// <summary>
        /// Supplies Get_Test_Time, Get_Unit_No and GET_6_BIT_ASCII; it is created once in the
        /// constructor and reused by every decode call.
        /// </summary>
        AISDecodeFunctions clAISDecodeFunction;
        /// <summary>
        /// Set from the byte at hex offset 16 on each Decode_AIS_String call and copied into
        /// AIS_Def.AIS_Msg_Type; it keeps the last decoded type until the next call.
        /// </summary>
        public int AIS_Msg_Type;// 1,2,3 - Position Report  4 - Base Station 5 - Static and Voyage 18 - Position Report Extended
        public AIS_Decode()
        {
            // Both helpers are built before the clear, so reads made before the first decode see
            // the cleared definition.
            AIS_Def = new AisDataDefinition();
            clAISDecodeFunction = new AISDecodeFunctions();
            AIS_Def.Clear_All_Info();
        }
        /// <summary>
        /// Clears all AIS Definition
        /// </summary>
        public void AIS_Data_Clear()
        {
            // Only Decode_AIS_String clears by itself; call this before Decode_DSC_String or
            // Decode_TX_CHECK_String when values left by earlier records must not remain.
            AIS_Def.Clear_All_Info();
        }

        /// <summary>
        /// Contains AIS Data definiion
        /// </summary>
        public AisDataDefinition Aisdatadefinition
        {
            // Returns the AIS_Def field; read it after a decode call, since the next decode writes
            // into AIS_Def again.
            get { return AIS_Def; }
        }

        /// <summary>
        /// This function Decode AIS messages. Decoded AIS messages can copy to Aisdatadefinition class
        /// </summary>
        /// <param name="AIS_Hex_Data"></param>
        public void Decode_AIS_String(string AIS_Hex_Data)
        {
            // Clearing first means fields the chosen branch does not write keep their cleared
            // values rather than those of the previous message. Input must be a string of hex
            // digits long enough for every offset the branch reads. A short string makes Substring
            // throw ArgumentOutOfRangeException, and a non-hex digit makes int.Parse throw
            // FormatException, leaving the definition partly filled.
            AIS_Def.Clear_All_Info();
            // Each hex digit carries four bits, so two digits at offset 16 hold one byte, and
            // dividing by 4 keeps its upper six bits. Example: "04" is 4, giving type 1; "48" is
            // 72, giving type 18.
            AIS_Msg_Type = int.Parse(AIS_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber) / 4;
            AIS_Def.AIS_Msg_Type = AIS_Msg_Type;
            // Each branch below also fills its own time field with the same call; this one sets
            // the general message time for every type.
            AIS_Def.AISMsg_TestTime = clAISDecodeFunction.Get_Test_Time(AIS_Hex_Data.Substring(4, 10));
            // Unlike the field reads, Get_Unit_No is handed the whole string rather than a
            // substring.
            AIS_Def.AIS_Unit_No = clAISDecodeFunction.Get_Unit_No(AIS_Hex_Data);
            // Scratch variables shared by several branches: ui64_Temp for wide values, _Int_Temp
            // for single parsed bytes and _ii1 for loop counters.
            long ui64_Temp = 0;
            int _Int_Temp = 0;
            int _ii1 = 0;
            // Eight hex digits give 32 bits; dividing by 4 drops the two lowest and leaves a
            // 30-bit number. Example: "00000190" is 400, giving 100. For a type with no branch
            // below, decoding ends after this common part.
            ui64_Temp = long.Parse(AIS_Hex_Data.Substring(18, 8), System.Globalization.NumberStyles.HexNumber) / 4;
            AIS_Def.AIS_MMSI_Number = ui64_Temp;
            // This block stands alone. The if for type 18 that follows starts a separate else-if
            // chain, so types 1 to 3 also pass through that chain and match none of it.
            if (AIS_Msg_Type == 1 || AIS_Msg_Type == 2 || AIS_Msg_Type == 3)
            {
                AIS_Def.AISMsg1_TestTime = clAISDecodeFunction.Get_Test_Time(AIS_Hex_Data.Substring(4, 10));
                // Every field below follows one pattern: parse the hex digits that cover it,
                // divide by a power of two to drop the bits to its right, then mask to its width.
                // Here two digits from offset 25 lose two bits and keep four, so the status is 0
                // to 15, the range NavigationalStatusText names.
                AIS_Def.iNavigationalStatus = ((int.Parse(AIS_Hex_Data.Substring(25, 2), System.Globalization.NumberStyles.HexNumber) / 4) & 0x0F);
                // Rate of turn keeps eight bits and is stored as an unsigned 0 to 255; no sign
                // conversion happens here.
                AIS_Def.RateOfTurn = ((int.Parse(AIS_Hex_Data.Substring(26, 3), System.Globalization.NumberStyles.HexNumber) / 4) & 0xFF);
                // No division is done because the field ends exactly at the last digit read. The
                // mask keeps ten bits, 0 to 1023.
                AIS_Def.SpeedOverGround = ((int.Parse(AIS_Hex_Data.Substring(28, 3), System.Globalization.NumberStyles.HexNumber)) & 0x3FF);
                // Dividing a single digit by 8 keeps only its top bit.
                AIS_Def.PositionalAccuracy = ((int.Parse(AIS_Hex_Data.Substring(31, 1), System.Globalization.NumberStyles.HexNumber) / 8) & 0x01);
                // Nine digits are 36 bits. Dropping three and masking to 28 gives the raw value
                // Calculate_Longitude formats, where anything above 0x08000000 is shown as west.
                AIS_Def.PositionLongitude = (int)((long.Parse(AIS_Hex_Data.Substring(30, 9), System.Globalization.NumberStyles.HexNumber) / 8) & 0x0FFFFFFF);
                // Seven digits ending at offset 44 hold the 27-bit latitude with nothing to shift
                // off. Calculate_Latitude shows values above 0x04000000 as south.
                AIS_Def.PositionLatitude = (int)((long.Parse(AIS_Hex_Data.Substring(38, 7), System.Globalization.NumberStyles.HexNumber)) & 0x7FFFFFF);
                // Course keeps twelve bits, 0 to 4095, stored raw.
                AIS_Def.CourseOverGround = ((int.Parse(AIS_Hex_Data.Substring(45, 3), System.Globalization.NumberStyles.HexNumber)) & 0xFFF);
                // Heading keeps nine bits after three are dropped, so 0 to 511.
                AIS_Def.TrueHeading = ((int.Parse(AIS_Hex_Data.Substring(48, 3), System.Globalization.NumberStyles.HexNumber) / 8) & 0x1FF); ;
                // One bit is dropped and six are kept, giving 0 to 63; TimeToText shows 60 to 63
                // as status text.
                AIS_Def.TimeStamp = ((int.Parse(AIS_Hex_Data.Substring(50, 2), System.Globalization.NumberStyles.HexNumber) / 2) & 0x3F);
                AIS_Def.SpecialManoeuvreindicator = ((int.Parse(AIS_Hex_Data.Substring(51, 2), System.Globalization.NumberStyles.HexNumber) / 8) & 0x03);
                // Only the top bit of the digit at offset 53 is taken here. The next line reads
                // the nineteen bits after it, starting at the same digit.
                AIS_Def.RAIM_flag = ((int.Parse(AIS_Hex_Data.Substring(53, 1), System.Globalization.NumberStyles.HexNumber) / 8) & 0x01);
                // Five digits are 20 bits; the mask keeps the low 19, which leaves out the bit
                // just taken as the RAIM flag.
                AIS_Def.CommunicationState = ((int.Parse(AIS_Hex_Data.Substring(53, 5), System.Globalization.NumberStyles.HexNumber)) & 0x7FFFF);
                // The byte at offset 14 is a length count used to find a block after the payload.
                // The pointer becomes (length - 1) * 2 + 18. Example: a length of 0x1C (28) gives
                // 27 * 2 + 18 = 72.
                int _AIS_Pointer = int.Parse(AIS_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                _AIS_Pointer = (_AIS_Pointer - 1) * 2 + 18;
                // These eight characters are parsed as decimal, not hex, so they must be plain
                // digits. Level, forward and reverse follow as four hex digits each at +8, +12 and
                // +16, so the block needs 20 characters after the pointer.
                int _Int_AIS_Ch1_Frequency = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer, 8), System.Globalization.NumberStyles.Integer);
                int _AIS_Level = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 8, 4), System.Globalization.NumberStyles.HexNumber);
                int _AIS_Forward = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 12, 4), System.Globalization.NumberStyles.HexNumber);
                int _AIS_Reverse = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 16, 4), System.Globalization.NumberStyles.HexNumber);
                // The frequency alone picks the slot: above 1620000 the values go to the AIS2
                // fields, otherwise to AIS1. Example: 1620001 goes to AIS2, while 1620000 goes to
                // AIS1. Only the chosen slot is written; the other keeps what the clear at the top
                // left.
                if (_Int_AIS_Ch1_Frequency > 1620000)
                {
                    AIS_Def.AIS2_Frequency = _Int_AIS_Ch1_Frequency;
                    AIS_Def.AIS2_Level = _AIS_Level;
                    // In this branch any positive forward value stores forward and reverse
                    // together; the other branches require more than 2. A zero forward leaves both
                    // fields untouched even when reverse is non-zero.
                    if (_AIS_Forward > 0)
                    {
                        AIS_Def.AIS2_Forward = _AIS_Forward;
                        AIS_Def.AIS2_Reverse = _AIS_Reverse;
                    }
                }
                else
                {
                    AIS_Def.AIS1_Frequency = _Int_AIS_Ch1_Frequency;
                    AIS_Def.AIS1_Level = _AIS_Level;
                    if (_AIS_Forward > 0)
                    {
                        AIS_Def.AIS1_Forward = _AIS_Forward;
                        AIS_Def.AIS1_Reverse = _AIS_Reverse;
                    }
                }
            }
            // Offsets here are one hex digit earlier than for types 1 to 3, and there is no status
            // or rate-of-turn read, so each shared field comes from its own position.
            if (AIS_Msg_Type == 18)
            {
                AIS_Def.AISMsg1_TestTime = clAISDecodeFunction.Get_Test_Time(AIS_Hex_Data.Substring(4, 10));
                AIS_Def.SpeedOverGround = ((int.Parse(AIS_Hex_Data.Substring(27, 3), System.Globalization.NumberStyles.HexNumber)) & 0x3FF);
                AIS_Def.PositionalAccuracy = ((int.Parse(AIS_Hex_Data.Substring(30, 1), System.Globalization.NumberStyles.HexNumber) / 8) & 0x01);
                AIS_Def.PositionLongitude = (int)((long.Parse(AIS_Hex_Data.Substring(29, 9), System.Globalization.NumberStyles.HexNumber) / 8) & 0x0FFFFFFF);
                AIS_Def.PositionLatitude = (int)((long.Parse(AIS_Hex_Data.Substring(37, 7), System.Globalization.NumberStyles.HexNumber)) & 0x7FFFFFF);
                AIS_Def.CourseOverGround = (int.Parse(AIS_Hex_Data.Substring(44, 3), System.Globalization.NumberStyles.HexNumber) & 0xFFF);
                AIS_Def.TrueHeading = ((int.Parse(AIS_Hex_Data.Substring(47, 3), System.Globalization.NumberStyles.HexNumber) / 8) & 0x1FF); ;
                AIS_Def.TimeStamp = (int.Parse(AIS_Hex_Data.Substring(49, 2), System.Globalization.NumberStyles.HexNumber) / 2) & 0x3F;
                // The RAIM flag here is the lowest bit of the digit at offset 52, read without
                // division, unlike the top-bit reads used for the other types.
                AIS_Def.RAIM_flag = ((int.Parse(AIS_Hex_Data.Substring(52, 1), System.Globalization.NumberStyles.HexNumber)) & 0x01);
                AIS_Def.CommunicationState = ((int.Parse(AIS_Hex_Data.Substring(53, 5), System.Globalization.NumberStyles.HexNumber)) & 0x7FFFF);


                // Same trailing-block lookup as for types 1 to 3, but the level at +8 is not read,
                // so AIS1_Level and AIS2_Level are not written for this type.
                int _AIS_Pointer = int.Parse(AIS_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                _AIS_Pointer = (_AIS_Pointer - 1) * 2 + 18;
                int _Int_AIS_Ch1_Frequency = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer, 8), System.Globalization.NumberStyles.Integer);
                int _AIS_Forward = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 12, 4), System.Globalization.NumberStyles.HexNumber);
                int _AIS_Reverse = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 16, 4), System.Globalization.NumberStyles.HexNumber);
                if (_Int_AIS_Ch1_Frequency > 1620000)
                {
                    AIS_Def.AIS2_Frequency = _Int_AIS_Ch1_Frequency;
                    // Forward and reverse are kept only when forward exceeds 2; a forward of 1 or
                    // 2 is dropped together with its reverse.
                    if (_AIS_Forward > 2)
                    {
                        AIS_Def.AIS2_Forward = _AIS_Forward;
                        AIS_Def.AIS2_Reverse = _AIS_Reverse;
                    }
                }
                else
                {
                    AIS_Def.AIS1_Frequency = _Int_AIS_Ch1_Frequency;
                    if (_AIS_Forward > 2)
                    {
                        AIS_Def.AIS1_Forward = _AIS_Forward;
                        AIS_Def.AIS1_Reverse = _AIS_Reverse;
                    }
                }
            }

            else if (AIS_Msg_Type == 4 || AIS_Msg_Type == 11)//4 - Base Station, 11 - UTC AND DATE RESPONSE
            {
                // Types 4 and 11 share one layout and each writes AISMsg1_TestTime, just as the
                // position types do.
                AIS_Def.AISMsg1_TestTime = clAISDecodeFunction.Get_Test_Time(AIS_Hex_Data.Substring(4, 10));
                // The accuracy flag is bit 1 of the digit at offset 35, and the longitude read on
                // the next line starts one digit earlier, so the two reads overlap.
                AIS_Def.PositionalAccuracy = (int.Parse(AIS_Hex_Data.Substring(35, 1), System.Globalization.NumberStyles.HexNumber) / 2) & 0x01;
                // Nine digits from offset 34 shifted right by one leave the 28-bit longitude;
                // eight digits from 42 shifted right by two leave the 27-bit latitude.
                AIS_Def.PositionLongitude = ((int)((long.Parse(AIS_Hex_Data.Substring(34, 9), System.Globalization.NumberStyles.HexNumber) / 2) & 0x0FFFFFFF));
                AIS_Def.PositionLatitude = ((int)((long.Parse(AIS_Hex_Data.Substring(42, 8), System.Globalization.NumberStyles.HexNumber) / 4) & 0x7FFFFFF));
                // The low 18 bits of five digits at offset 25 are the year bits read below plus
                // the month digit. If both are zero the date becomes "NA" and no time is built.
                if ((int.Parse(AIS_Hex_Data.Substring(25, 5), System.Globalization.NumberStyles.HexNumber) & 0x3FFFF) > 0)
                {
                    // The date is built from right to left. The year goes first, then the month
                    // and the day are put in front, giving "day-month-year" with no zero padding.
                    // Example: day 5 and month 3 give "5-3-" followed by the year.
                    AIS_Def.UTC_Date = (int.Parse(AIS_Hex_Data.Substring(25, 4), System.Globalization.NumberStyles.HexNumber) & 0x3FFF).ToString();
                    AIS_Def.UTC_Date = (int.Parse(AIS_Hex_Data.Substring(29, 1), System.Globalization.NumberStyles.HexNumber) & 0x0F).ToString() + "-" + AIS_Def.UTC_Date;
                    AIS_Def.UTC_Date = ((int.Parse(AIS_Hex_Data.Substring(30, 2), System.Globalization.NumberStyles.HexNumber) / 8) & 0x1F).ToString() + "-" + AIS_Def.UTC_Date;
                    // Hour keeps five bits after two are dropped from the digits at 31. Minute
                    // keeps the low six bits of the digits at 32. Second keeps six bits after two
                    // are dropped from the digits at 34.
                    int _UTC_Time = (int.Parse(AIS_Hex_Data.Substring(31, 2), System.Globalization.NumberStyles.HexNumber) / 4) & 0x1F;
                    // Each part is padded to two digits and appended to whatever UTC_Time holds
                    // after the clear at the top. From an empty start, 7, 30 and 5 give
                    // "07:30:05".
                    if (_UTC_Time < 10) { AIS_Def.UTC_Time = AIS_Def.UTC_Time + "0"; }
                    AIS_Def.UTC_Time = AIS_Def.UTC_Time + _UTC_Time.ToString() + ":";
                    _UTC_Time = (int.Parse(AIS_Hex_Data.Substring(32, 2), System.Globalization.NumberStyles.HexNumber)) & 0x3F;
                    if (_UTC_Time < 10) { AIS_Def.UTC_Time = AIS_Def.UTC_Time + "0"; }
                    AIS_Def.UTC_Time = AIS_Def.UTC_Time + _UTC_Time.ToString() + ":";
                    _UTC_Time = (int.Parse(AIS_Hex_Data.Substring(34, 2), System.Globalization.NumberStyles.HexNumber) / 4) & 0x3F;
                    if (_UTC_Time < 10) { AIS_Def.UTC_Time = AIS_Def.UTC_Time + "0"; }
                    AIS_Def.UTC_Time = AIS_Def.UTC_Time + _UTC_Time.ToString();
                }
                else
                {
                    AIS_Def.UTC_Date = "NA";
                }
                // Four bits after two are dropped from the digits at offset 49, the range
                // Type_Of_Electronic_Position_FixingDevice names.
                AIS_Def.TypeOfElectronicPositionDevice = ((int.Parse(AIS_Hex_Data.Substring(49, 2), System.Globalization.NumberStyles.HexNumber) / 4) & 0x0F);
                AIS_Def.RAIM_flag = (int.Parse(AIS_Hex_Data.Substring(53, 1), System.Globalization.NumberStyles.HexNumber) / 8) & 0x01;

                // As for type 18, the level is not read from the trailing block for these types.
                int _AIS_Pointer = int.Parse(AIS_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                _AIS_Pointer = (_AIS_Pointer - 1) * 2 + 18;
                int _Int_AIS_Ch1_Frequency = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer, 8), System.Globalization.NumberStyles.Integer);
                int _AIS_Forward = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 12, 4), System.Globalization.NumberStyles.HexNumber);
                int _AIS_Reverse = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 16, 4), System.Globalization.NumberStyles.HexNumber);
                if (_Int_AIS_Ch1_Frequency > 1620000)
                {
                    AIS_Def.AIS2_Frequency = _Int_AIS_Ch1_Frequency;
                    if (_AIS_Forward > 2)
                    {
                        AIS_Def.AIS2_Forward = _AIS_Forward;
                        AIS_Def.AIS2_Reverse = _AIS_Reverse;
                    }
                }
                else
                {
                    AIS_Def.AIS1_Frequency = _Int_AIS_Ch1_Frequency;
                    if (_AIS_Forward > 2)
                    {
                        AIS_Def.AIS1_Forward = _AIS_Forward;
                        AIS_Def.AIS1_Reverse = _AIS_Reverse;
                    }
                }
            }
            // Safety broadcast message - AIS to AIS message
            else if (AIS_Msg_Type == 8)
            {
                // ENI and application id are reset here and the MMSI is read again from offset 18,
                // so this branch sets all three itself before it builds the text.
                AIS_Def.stMsg8_ENI = "";
                AIS_Def.intMsg8_APP_ID = 0;
                string _AIS6_Out = "";
                AIS_Def.AISMsg1_TestTime = clAISDecodeFunction.Get_Test_Time(AIS_Hex_Data.Substring(4, 10));
                ui64_Temp = long.Parse(AIS_Hex_Data.Substring(18, 8), System.Globalization.NumberStyles.HexNumber) / 4;
                AIS_Def.AIS_MMSI_Number = ui64_Temp;
                // Four hex digits, sixteen bits, are taken whole as the application id; nothing in
                // this branch checks it before the fields below are decoded.
                AIS_Def.intMsg8_APP_ID = (int)long.Parse(AIS_Hex_Data.Substring(26, 4), System.Globalization.NumberStyles.HexNumber);
                // The loop runs while fewer than 8 characters are built and adds two per pass. It
                // runs four times, at offsets 30, 33, 36 and 39, and leaves the pointer at 42. In
                // each three-digit group the first character is the top six bits of the byte at
                // the pointer, and the second is the byte starting one digit later, passed to
                // GET_6_BIT_ASCII without a mask.
                int _Itemp = 8;
                int _Ii1 = 0;
                int _AIS8_Pointer = 30;
                AIS_Def.stMsg8_ENI = "";
                while (_Ii1 < _Itemp)
                {
                    _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_AIS8_Pointer, 2), System.Globalization.NumberStyles.HexNumber);
                    _Int_Temp = (_Int_Temp & 0xFC) / 4;
                    _AIS6_Out = clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                    AIS_Def.stMsg8_ENI = AIS_Def.stMsg8_ENI + _AIS6_Out;
                    _Ii1 = _Ii1 + 1;
                    _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_AIS8_Pointer + 1, 2), System.Globalization.NumberStyles.HexNumber);
                    _AIS6_Out = clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                    AIS_Def.stMsg8_ENI = AIS_Def.stMsg8_ENI + _AIS6_Out;
                    _Ii1 = _Ii1 + 1;
                    _AIS8_Pointer = _AIS8_Pointer + 3;
                }
                // From here each read covers the digits holding a field, shifts off the bits to
                // its right, masks to width and moves the pointer by the whole digits used. Length
                // is four digits at 42 shifted by three (13 bits). Beam is three digits at 45
                // shifted by one (ten bits). Type is five digits at 47 shifted by three (fourteen
                // bits).
                AIS_Def.intMsg8_Length = (int.Parse(AIS_Hex_Data.Substring(_AIS8_Pointer, 4), System.Globalization.NumberStyles.HexNumber)) >> 3;
                _AIS8_Pointer = _AIS8_Pointer + 3;
                AIS_Def.intMsg8_Beam = ((int.Parse(AIS_Hex_Data.Substring(_AIS8_Pointer, 3), System.Globalization.NumberStyles.HexNumber)) >> 1) & 0x3FF;
                _AIS8_Pointer = _AIS8_Pointer + 2;
                AIS_Def.intMsg8_Type = ((int.Parse(AIS_Hex_Data.Substring(_AIS8_Pointer, 5), System.Globalization.NumberStyles.HexNumber)) >> 3) & 0x3FFF;
                _AIS8_Pointer = _AIS8_Pointer + 4;
                // Hazardous cargo is the low three bits of digit 51. Draught is digits 52 to 54
                // shifted by one with no mask (eleven bits). Load is two bits after a three-bit
                // shift of digits 54 and 55. Quality is the low three bits of digit 55. This
                // branch never reads the trailing block, so no frequency fields are set for type
                // 8.
                AIS_Def.intMsg8_HzCargo = (int.Parse(AIS_Hex_Data.Substring(_AIS8_Pointer, 1), System.Globalization.NumberStyles.HexNumber)) & 0x7;
                _AIS8_Pointer = _AIS8_Pointer + 1;
                AIS_Def.intMsg8_Draught = ((int.Parse(AIS_Hex_Data.Substring(_AIS8_Pointer, 3), System.Globalization.NumberStyles.HexNumber)) >> 1);
                _AIS8_Pointer = _AIS8_Pointer + 2;
                AIS_Def.intMsg8_Load = ((int.Parse(AIS_Hex_Data.Substring(_AIS8_Pointer, 2), System.Globalization.NumberStyles.HexNumber)) >> 3) & 3;
                _AIS8_Pointer = _AIS8_Pointer + 1;
                AIS_Def.intMsg8_Quality = (int.Parse(AIS_Hex_Data.Substring(_AIS8_Pointer, 1), System.Globalization.NumberStyles.HexNumber)) & 0x7;


            }
            else if (AIS_Msg_Type == 14)// Safety related broadcast message
            {
                AIS_Def.AISMsg1_TestTime = clAISDecodeFunction.Get_Test_Time(AIS_Hex_Data.Substring(4, 10));
                // The destination is a 30-bit value read from offset 26 with the same divide by 4
                // used for the MMSI, and it is stored as a decimal string.
                ui64_Temp = long.Parse(AIS_Hex_Data.Substring(26, 8), System.Globalization.NumberStyles.HexNumber) / 4;
                AIS_Def.DestinationID = ui64_Temp.ToString();

                AIS_Def.Message_14_Text = "";



                // This routine is added to detect TEST SART or TEST EPIRB
                int _AIS_Pointer = 26;
                // The scan checks digit pairs from offset 26 up to 98 for the digits 7, E, 0 and 1
                // in a row. On a match the text is taken to end two digits before it, and setting
                // _ii to 99 ends the loop. With no match the end stays at 99. Each check reads up
                // to _ii + 3, so the string must be at least 102 digits long even when no marker
                // is found.
                int _signature_pointer = 99;
                for (int _ii = _AIS_Pointer; _ii < 99; _ii += 2)
                {
                    if ((long.Parse(AIS_Hex_Data.Substring(_ii, 1), System.Globalization.NumberStyles.HexNumber) == 0x07) &&
                       (long.Parse(AIS_Hex_Data.Substring(_ii + 1, 1), System.Globalization.NumberStyles.HexNumber) == 0x0E) &&
                       (long.Parse(AIS_Hex_Data.Substring(_ii + 0x02, 1), System.Globalization.NumberStyles.HexNumber) == 0x00) &&
                       (long.Parse(AIS_Hex_Data.Substring(_ii + 0x03, 1), System.Globalization.NumberStyles.HexNumber) == 0x01))
                    {
                        _signature_pointer = _ii - 2;
                        _ii = 99;
                    }
                }
                // The character budget halves the text digits into bytes, scales by 4/3 for
                // six-bit characters and subtracts 2. Example: a match at 62 puts the end at 60,
                // giving 34 digits, 17 bytes, 68 / 3 = 22, minus 2 = 20. With no match: 73 digits,
                // 36 bytes, 144 / 3 = 48, minus 2 = 46.
                int _text_size = _signature_pointer - _AIS_Pointer;

                int _iAIS6_num = _text_size / 2 * 4 / 3 - 2;

                _ii1 = 0;
                string _AIS6_out = "";
                // Each pass reads three digits holding two characters: the top six bits of the
                // byte at the pointer, then the byte starting one digit later, passed without a
                // mask. Decoding stops on an "@" character, when the group would reach the end
                // marker, or when the count passes the budget. Each stop sets _ii1 to 99 to leave
                // the loop, so the count can reach one more than the budget before it ends.
                while (_ii1 <= _iAIS6_num)
                {
                    _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer, 2), System.Globalization.NumberStyles.HexNumber);
                    _Int_Temp = (_Int_Temp & 0xFC) / 4;
                    _AIS6_out = clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                    if (_AIS6_out != "@")
                    {//End of text string
                        if ((_AIS_Pointer + 2) < _signature_pointer)
                        {
                            AIS_Def.Message_14_Text = AIS_Def.Message_14_Text + _AIS6_out;
                            _ii1++;
                            _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 1, 2), System.Globalization.NumberStyles.HexNumber);
                            _AIS6_out = clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                            if ((_AIS6_out != "@") && (_ii1 <= _iAIS6_num))
                            {
                                AIS_Def.Message_14_Text = AIS_Def.Message_14_Text + _AIS6_out;
                                _ii1++;
                            }

                            else
                            {
                                _ii1 = 99;
                            }
                        }
                        else
                        {
                            _ii1 = 99;
                        }
                    }
                    else
                    {
                        _ii1 = 99;
                    }
                    _AIS_Pointer += 3;
                }
                // These checks run in order on the decoded text. Each Substring keeps the first 9,
                // 11, 10 or 12 characters, which is the phrase itself only when the text begins
                // with it. A text shorter than the phrase cannot contain it, so these Substring
                // calls cannot run past the end.
                if (AIS_Def.Message_14_Text.Contains("SART TEST"))//SART TEST
                {
                    AIS_Def.Message_14_Text = AIS_Def.Message_14_Text.Substring(0, 9);
                }
                if (AIS_Def.Message_14_Text.Contains("SART ACTIVE"))//SART ACTIVE
                {
                    AIS_Def.Message_14_Text = AIS_Def.Message_14_Text.Substring(0, 11);
                }
                // The UID text is emptied here. The T1B check below then sees only the first ten
                // characters left by the shortening.
                if (AIS_Def.Message_14_Text.Contains("EPIRB TEST"))//EPIRB TEST
                {
                    AIS_Def.Message_14_UID_Text = "";
                    AIS_Def.Message_14_Text = AIS_Def.Message_14_Text.Substring(0, 10);
                }
                if (AIS_Def.Message_14_Text.Contains("EPIRB ACTIVE"))//EPIRB ACTIVE
                {
                    AIS_Def.Message_14_Text = AIS_Def.Message_14_Text.Substring(0, 12);
                }
                // Any text still containing "T1B" after the shortening above is copied whole into
                // the UID field; otherwise the UID field keeps its current value.
                if (AIS_Def.Message_14_Text.Contains("T1B"))
                {
                    AIS_Def.Message_14_UID_Text = AIS_Def.Message_14_Text;
                }

                // Same trailing-block lookup. This branch stores the level, as types 1 to 3 do,
                // but keeps forward and reverse only when forward exceeds 2.
                int _AIS_Pointer1 = int.Parse(AIS_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                _AIS_Pointer1 = (_AIS_Pointer1 - 1) * 2 + 18;
                int _Int_AIS_Ch1_Frequency = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer1, 8), System.Globalization.NumberStyles.Integer);
                int _AIS_Level = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer1 + 8, 4), System.Globalization.NumberStyles.HexNumber);
                int _AIS_Forward = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer1 + 12, 4), System.Globalization.NumberStyles.HexNumber);
                int _AIS_Reverse = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer1 + 16, 4), System.Globalization.NumberStyles.HexNumber);
                if (_Int_AIS_Ch1_Frequency > 1620000)
                {
                    AIS_Def.AIS2_Frequency = _Int_AIS_Ch1_Frequency;
                    AIS_Def.AIS2_Level = _AIS_Level;
                    if (_AIS_Forward > 2)
                    {
                        AIS_Def.AIS2_Forward = _AIS_Forward;
                        AIS_Def.AIS2_Reverse = _AIS_Reverse;
                    }
                }
                else
                {
                    AIS_Def.AIS1_Frequency = _Int_AIS_Ch1_Frequency;
                    AIS_Def.AIS1_Level = _AIS_Level;
                    if (_AIS_Forward > 2)
                    {
                        AIS_Def.AIS1_Forward = _AIS_Forward;
                        AIS_Def.AIS1_Reverse = _AIS_Reverse;
                    }
                }

            }
            else if (AIS_Msg_Type == 12)// Addressed Safety related broadcast message
            {
                // Same destination read as type 14. The text then starts at offset 34, after the
                // destination, and no phrase shortening or UID step follows.
                AIS_Def.AISMsg1_TestTime = clAISDecodeFunction.Get_Test_Time(AIS_Hex_Data.Substring(4, 10));
                ui64_Temp = long.Parse(AIS_Hex_Data.Substring(26, 8), System.Globalization.NumberStyles.HexNumber) / 4;
                AIS_Def.DestinationID = ui64_Temp.ToString();

                AIS_Def.Message_12_Text = "";



                // This routine is added to detect TEST SART or TEST EPIRB
                int _AIS_Pointer1 = 34;
                // Same marker scan as type 14, starting at 34. With no marker the end is 99,
                // giving 65 digits, 32 bytes, 128 / 3 = 42, minus 2 = 40 characters of budget.
                int _signature_pointer = 99;
                for (int _ii = _AIS_Pointer1; _ii < 99; _ii += 2)
                {
                    if ((long.Parse(AIS_Hex_Data.Substring(_ii, 1), System.Globalization.NumberStyles.HexNumber) == 0x07) &&
                       (long.Parse(AIS_Hex_Data.Substring(_ii + 1, 1), System.Globalization.NumberStyles.HexNumber) == 0x0E) &&
                       (long.Parse(AIS_Hex_Data.Substring(_ii + 0x02, 1), System.Globalization.NumberStyles.HexNumber) == 0x00) &&
                       (long.Parse(AIS_Hex_Data.Substring(_ii + 0x03, 1), System.Globalization.NumberStyles.HexNumber) == 0x01))
                    {
                        _signature_pointer = _ii - 2;
                        _ii = 99;
                    }
                }
                int _text_size = _signature_pointer - _AIS_Pointer1;

                int _iAIS6_num = _text_size / 2 * 4 / 3 - 2;

                _ii1 = 0;
                string _AIS6_out = "";
                // This loop tests the budget with a strict less-than. The inner check still lets
                // the second character of a pair through when the count equals the budget.
                while (_ii1 < _iAIS6_num)
                {
                    _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer1, 2), System.Globalization.NumberStyles.HexNumber);
                    _Int_Temp = (_Int_Temp & 0xFC) / 4;
                    _AIS6_out = clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                    if (_AIS6_out != "@")
                    {//End of text string
                        if ((_AIS_Pointer1 + 2) < _signature_pointer)
                        {
                            AIS_Def.Message_12_Text = AIS_Def.Message_12_Text + _AIS6_out;
                            _ii1++;
                            _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer1 + 1, 2), System.Globalization.NumberStyles.HexNumber);
                            _AIS6_out = clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                            if ((_AIS6_out != "@") && (_ii1 <= _iAIS6_num))
                            {
                                AIS_Def.Message_12_Text = AIS_Def.Message_12_Text + _AIS6_out;
                                _ii1++;
                            }

                            else
                            {
                                _ii1 = 99;
                            }
                        }
                        else
                        {
                            _ii1 = 99;
                        }
                    }
                    else
                    {
                        _ii1 = 99;
                    }
                    _AIS_Pointer1 += 3;
                }

                // Trailing-block lookup as for type 18; the level is not read here either.
                int _AIS_Pointer = int.Parse(AIS_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                _AIS_Pointer = (_AIS_Pointer - 1) * 2 + 18;
                int _Int_AIS_Ch1_Frequency = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer, 8), System.Globalization.NumberStyles.Integer);
                int _AIS_Forward = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 12, 4), System.Globalization.NumberStyles.HexNumber);
                int _AIS_Reverse = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 16, 4), System.Globalization.NumberStyles.HexNumber);
                if (_Int_AIS_Ch1_Frequency > 1620000)
                {
                    AIS_Def.AIS2_Frequency = _Int_AIS_Ch1_Frequency;
                    if (_AIS_Forward > 2)
                    {
                        AIS_Def.AIS2_Forward = _AIS_Forward;
                        AIS_Def.AIS2_Reverse = _AIS_Reverse;
                    }
                }
                else
                {
                    AIS_Def.AIS1_Frequency = _Int_AIS_Ch1_Frequency;
                    if (_AIS_Forward > 2)
                    {
                        AIS_Def.AIS1_Forward = _AIS_Forward;
                        AIS_Def.AIS1_Reverse = _AIS_Reverse;
                    }
                }

            }


            else if (AIS_Msg_Type == 5)
            {
                // Type 5 uses its own time field. The version is the low two bits of digit 25, and
                // the eight digits at 26 lose two bits to give a 30-bit number.
                AIS_Def.AIS_Msg5_TestTime = clAISDecodeFunction.Get_Test_Time(AIS_Hex_Data.Substring(4, 10));
                AIS_Def.AIS_Versions_Indicator = (int.Parse(AIS_Hex_Data.Substring(25, 1), System.Globalization.NumberStyles.HexNumber)) & 0x3;
                AIS_Def.ImoNo = long.Parse(AIS_Hex_Data.Substring(26, 8), System.Globalization.NumberStyles.HexNumber) / 4;
                AIS_Def.CallSign = "";
                // Three-digit groups are split the other way here: the first character is the low
                // six bits of the byte at _ii1, and the second is the byte at _ii1 + 2 shifted
                // right by two. Offsets 33, 36, 39 and 42 give eight characters, which are cut to
                // seven.
                for (_ii1 = 33; _ii1 < 43; _ii1 += 3)
                {
                    _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1, 2), System.Globalization.NumberStyles.HexNumber);
                    _Int_Temp = (_Int_Temp & 0x3F);
                    AIS_Def.CallSign = AIS_Def.CallSign + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                    _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1 + 2, 2), System.Globalization.NumberStyles.HexNumber);
                    _Int_Temp = (_Int_Temp >> 2) & 0x3F;
                    AIS_Def.CallSign = AIS_Def.CallSign + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                }
                AIS_Def.CallSign = AIS_Def.CallSign.Substring(0, 7);
                // Trailing "@" and spaces are removed one at a time, but at least one character is
                // always kept, so a field of only padding leaves a single "@" or space instead of
                // an empty string.
                while ((AIS_Def.CallSign.Substring(AIS_Def.CallSign.Length - 1, 1) == "@" || AIS_Def.CallSign.Substring(AIS_Def.CallSign.Length - 1, 1) == " ") && AIS_Def.CallSign.Length > 1)
                {
                    AIS_Def.CallSign = AIS_Def.CallSign.Substring(0, AIS_Def.CallSign.Length - 1);
                }
                AIS_Def.ShipName = "";
                // Offsets 42 to 72 give 22 characters. The first repeats the call sign's last kept
                // character, because both loops read the byte at 42, so Substring(1, 20) drops it
                // and keeps the next twenty.
                for (_ii1 = 42; _ii1 < 75; _ii1 += 3)
                {
                    _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1, 2), System.Globalization.NumberStyles.HexNumber);
                    _Int_Temp = (_Int_Temp & 0x3F);
                    AIS_Def.ShipName = AIS_Def.ShipName + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                    _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1 + 2, 2), System.Globalization.NumberStyles.HexNumber);
                    _Int_Temp = (_Int_Temp >> 2) & 0x3F;
                    AIS_Def.ShipName = AIS_Def.ShipName + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                }
                AIS_Def.ShipName = AIS_Def.ShipName.Substring(1, 20);
                while ((AIS_Def.ShipName.Substring(AIS_Def.ShipName.Length - 1, 1) == "@" || AIS_Def.ShipName.Substring(AIS_Def.ShipName.Length - 1, 1) == " ") && AIS_Def.ShipName.Length > 1)
                {
                    AIS_Def.ShipName = AIS_Def.ShipName.Substring(0, AIS_Def.ShipName.Length - 1);
                }
                // The whole byte at 74 is the ship type, 0 to 255. generate_ship_cargo_type is
                // called twice, once for the category text and once for the cargo text.
                AIS_Def.ShipType = int.Parse(AIS_Hex_Data.Substring(74, 2), System.Globalization.NumberStyles.HexNumber);
                AIS_Def.stShipType = generate_ship_cargo_type(AIS_Def.ShipType, (int)AISDecodeFunctions.AIS_SHIP_TYPE_1.eSHIP_TYPE_CATEGORY);
                AIS_Def.stShipCargo = generate_ship_cargo_type(AIS_Def.ShipType, 1);
                // The 30-bit value packs A in bits 21 to 29, B in 12 to 20, C in 6 to 11 and D in
                // 0 to 5. Length is A + B and beam is C + D. Example: A 100, B 20, C 10 and D 5
                // give length 120 and beam 15.
                ui64_Temp = long.Parse(AIS_Hex_Data.Substring(76, 8), System.Globalization.NumberStyles.HexNumber) / 4;
                AIS_Def.ShipDimensionA = (((int)ui64_Temp) & 0x3FE00000) >> 21;
                AIS_Def.ShipDimensionB = (((int)ui64_Temp) & 0x001FF000) >> 12;
                AIS_Def.ShipDimensionC = (((int)ui64_Temp) & 0x00000FC0) >> 6;
                AIS_Def.ShipDimensionD = (((int)ui64_Temp) & 0x0000003F);
                AIS_Def.Destination = "";
                AIS_Def.ShipsLength = AIS_Def.ShipDimensionA + AIS_Def.ShipDimensionB;
                AIS_Def.ShipsBeam = AIS_Def.ShipDimensionC + AIS_Def.ShipDimensionD;
                // Strings longer than 108 digits carry the voyage fields, and their trailing block
                // is found through the length byte. Shorter ones get default voyage values and
                // read the block at fixed offset 88.
                if (AIS_Hex_Data.Length > 108)
                {
                    AIS_Def.TypeOfElectronicPositionDevice = ((int.Parse(AIS_Hex_Data.Substring(83, 2), System.Globalization.NumberStyles.HexNumber) / 4) & 0x0F);
                    // ETA keeps 20 bits in the layout GetAIS_ETA_Time unpacks: month, day, hour
                    // and minute from high bits to low. Draught keeps eight bits after two are
                    // dropped.
                    AIS_Def.EstimateTimeOfArrival = ((int.Parse(AIS_Hex_Data.Substring(84, 6), System.Globalization.NumberStyles.HexNumber) / 4) & 0xFFFFF);
                    AIS_Def.ShipDraught = ((int.Parse(AIS_Hex_Data.Substring(89, 3), System.Globalization.NumberStyles.HexNumber) / 4) & 0xFF);
                    // Offsets 91 to 118 give twenty characters, split the same way as the call
                    // sign.
                    for (_ii1 = 91; _ii1 < 121; _ii1 += 3)
                    {
                        _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1, 2), System.Globalization.NumberStyles.HexNumber);
                        _Int_Temp = (_Int_Temp & 0x3F);
                        AIS_Def.Destination = AIS_Def.Destination + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                        _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1 + 2, 2), System.Globalization.NumberStyles.HexNumber);
                        _Int_Temp = (_Int_Temp >> 2) & 0x3F;
                        AIS_Def.Destination = AIS_Def.Destination + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                    }
                    // Replace removes every "@", not only trailing ones, so this loop body runs at
                    // most once; spaces are left in place.
                    while (AIS_Def.Destination.IndexOf("@") >= 0)
                    {
                        AIS_Def.Destination = AIS_Def.Destination.Replace("@", "");
                    }
                    int _AIS_Pointer = int.Parse(AIS_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                    _AIS_Pointer = (_AIS_Pointer - 1) * 2 + 18;
                    int _Int_AIS_Ch1_Frequency = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer, 8), System.Globalization.NumberStyles.Integer);
                    int _AIS_Forward = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 12, 4), System.Globalization.NumberStyles.HexNumber);
                    int _AIS_Reverse = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 16, 4), System.Globalization.NumberStyles.HexNumber);
                    if (_Int_AIS_Ch1_Frequency > 1620000)
                    {
                        AIS_Def.AIS2_Frequency = _Int_AIS_Ch1_Frequency;
                        if (_AIS_Forward > 2)
                        {
                            AIS_Def.AIS2_Forward = _AIS_Forward;
                            AIS_Def.AIS2_Reverse = _AIS_Reverse;
                        }
                    }
                    else
                    {
                        AIS_Def.AIS1_Frequency = _Int_AIS_Ch1_Frequency;
                        if (_AIS_Forward > 2)
                        {
                            AIS_Def.AIS1_Forward = _AIS_Forward;
                            AIS_Def.AIS1_Reverse = _AIS_Reverse;
                        }
                    }
                }
                else
                {
                    int _AIS_Pointer = 88;
                    AIS_Def.TypeOfElectronicPositionDevice = 0;
                    // 1596 is 0x63C, which GetAIS_ETA_Time unpacks as month 0, day 0, hour 24 and
                    // minute 60; because the month is 0 it shows "NA".
                    AIS_Def.EstimateTimeOfArrival = 1596;
                    AIS_Def.ShipDraught = 0;
                    int _Int_AIS_Ch1_Frequency = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer, 8), System.Globalization.NumberStyles.Integer);
                    int _AIS_Forward = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 12, 4), System.Globalization.NumberStyles.HexNumber);
                    int _AIS_Reverse = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 16, 4), System.Globalization.NumberStyles.HexNumber);
                    if (_Int_AIS_Ch1_Frequency > 1620000)
                    {
                        AIS_Def.AIS2_Frequency = _Int_AIS_Ch1_Frequency;
                        if (_AIS_Forward > 2)
                        {
                            AIS_Def.AIS2_Forward = _AIS_Forward;
                            AIS_Def.AIS2_Reverse = _AIS_Reverse;
                        }
                    }
                    else
                    {
                        AIS_Def.AIS1_Frequency = _Int_AIS_Ch1_Frequency;
                        if (_AIS_Forward > 2)
                        {
                            AIS_Def.AIS1_Forward = _AIS_Forward;
                            AIS_Def.AIS1_Reverse = _AIS_Reverse;
                        }
                    }


                }



            }
            else if (AIS_Msg_Type == 24)
            {
                // Type 24 uses its own time field. ShipName and CallSign are emptied first, so the
                // part a message does not carry leaves its field empty.
                AIS_Def.AIS_Msg24_TestTime = clAISDecodeFunction.Get_Test_Time(AIS_Hex_Data.Substring(4, 10));
                AIS_Def.ShipName = "";
                AIS_Def.CallSign = "";
                // The low two bits of digit 25 select the part: zero decodes the name, and any
                // other value decodes type, vendor, call sign and dimensions.
                if ((int.Parse(AIS_Hex_Data.Substring(25, 1), System.Globalization.NumberStyles.HexNumber) & 0x3) == 0)
                {
                    // Offsets 26 to 53 give twenty characters. The first of each pair is the top
                    // six bits of the byte at _ii1 and the second is the low six bits of the byte
                    // one digit later, the reverse of the type 5 split.
                    for (_ii1 = 26; _ii1 < 56; _ii1 += 3)
                    {
                        _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1, 2), System.Globalization.NumberStyles.HexNumber) / 4;
                        _Int_Temp = (_Int_Temp) & 0x3F;
                        AIS_Def.ShipName = AIS_Def.ShipName + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                        _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1 + 1, 2), System.Globalization.NumberStyles.HexNumber);
                        _Int_Temp = (_Int_Temp) & 0x3F;
                        AIS_Def.ShipName = AIS_Def.ShipName + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                    }
                    while ((AIS_Def.ShipName.Substring(AIS_Def.ShipName.Length - 1, 1) == "@" || AIS_Def.ShipName.Substring(AIS_Def.ShipName.Length - 1, 1) == " ") && AIS_Def.ShipName.Length > 1)
                    {
                        AIS_Def.ShipName = AIS_Def.ShipName.Substring(0, AIS_Def.ShipName.Length - 1);
                    }
                }
                else
                {
                    AIS_Def.ShipType = int.Parse(AIS_Hex_Data.Substring(26, 2), System.Globalization.NumberStyles.HexNumber);
                    AIS_Def.stShipType = generate_ship_cargo_type(AIS_Def.ShipType, (int)AISDecodeFunctions.AIS_SHIP_TYPE_1.eSHIP_TYPE_CATEGORY);
                    AIS_Def.stShipCargo = generate_ship_cargo_type(AIS_Def.ShipType, 1);
                    AIS_Def.VendorID = "";
                    // Offsets 28, 31, 34 and 37 could give eight characters, but the length check
                    // skips the second character once seven are built, so the vendor id is exactly
                    // seven characters long.
                    for (_ii1 = 28; _ii1 < 38; _ii1 += 3)
                    {
                        _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1, 2), System.Globalization.NumberStyles.HexNumber);
                        _Int_Temp = (_Int_Temp / 4) & 0x3F;
                        AIS_Def.VendorID = AIS_Def.VendorID + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                        if (AIS_Def.VendorID.Length < 7)
                        {
                            _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1 + 1, 2), System.Globalization.NumberStyles.HexNumber);
                            _Int_Temp = (_Int_Temp) & 0x3F;
                            AIS_Def.VendorID = AIS_Def.VendorID + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                        }
                    }
                    // Offsets 38 to 47 give eight call-sign characters, which are cut to seven and
                    // trimmed like the type 5 call sign.
                    for (_ii1 = 38; _ii1 < 48; _ii1 += 3)
                    {
                        _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1, 2), System.Globalization.NumberStyles.HexNumber);
                        _Int_Temp = (_Int_Temp) & 0x3F;
                        AIS_Def.CallSign = AIS_Def.CallSign + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                        _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1 + 2, 2), System.Globalization.NumberStyles.HexNumber);
                        _Int_Temp = (_Int_Temp / 4) & 0x3F;
                        AIS_Def.CallSign = AIS_Def.CallSign + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                    }
                    AIS_Def.CallSign = AIS_Def.CallSign.Substring(0, 7);
                    while ((AIS_Def.CallSign.Substring(AIS_Def.CallSign.Length - 1, 1) == "@" || AIS_Def.CallSign.Substring(AIS_Def.CallSign.Length - 1, 1) == " ") && AIS_Def.CallSign.Length > 1)
                    {
                        AIS_Def.CallSign = AIS_Def.CallSign.Substring(0, AIS_Def.CallSign.Length - 1);
                    }
                    // Same A, B, C, D layout as type 5, read from the eight digits at 49 with two
                    // bits dropped.
                    ui64_Temp = int.Parse(AIS_Hex_Data.Substring(49, 8), System.Globalization.NumberStyles.HexNumber) / 4;
                    AIS_Def.ShipDimensionA = (((int)ui64_Temp) & 0x3FE00000) >> 21;
                    AIS_Def.ShipDimensionB = (((int)ui64_Temp) & 0x001FF000) >> 12;
                    AIS_Def.ShipDimensionC = (((int)ui64_Temp) & 0x00000FC0) >> 6;
                    AIS_Def.ShipDimensionD = (((int)ui64_Temp) & 0x0000003F);
                    AIS_Def.ShipsLength = AIS_Def.ShipDimensionA + AIS_Def.ShipDimensionB;
                    AIS_Def.ShipsBeam = AIS_Def.ShipDimensionC + AIS_Def.ShipDimensionD;
                }
                // Both parts read the trailing block through the length byte; the level is not
                // read.
                int _AIS_Pointer = int.Parse(AIS_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                _AIS_Pointer = (_AIS_Pointer - 1) * 2 + 18;
                int _Int_AIS_Ch1_Frequency = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer, 8), System.Globalization.NumberStyles.Integer);
                int _AIS_Forward = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 12, 4), System.Globalization.NumberStyles.HexNumber);
                int _AIS_Reverse = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 16, 4), System.Globalization.NumberStyles.HexNumber);
                if (_Int_AIS_Ch1_Frequency > 1620000)
                {
                    AIS_Def.AIS2_Frequency = _Int_AIS_Ch1_Frequency;
                    if (_AIS_Forward > 2)
                    {
                        AIS_Def.AIS2_Forward = _AIS_Forward;
                        AIS_Def.AIS2_Reverse = _AIS_Reverse;
                    }
                }
                else
                {
                    AIS_Def.AIS1_Frequency = _Int_AIS_Ch1_Frequency;
                    if (_AIS_Forward > 2)
                    {
                        AIS_Def.AIS1_Forward = _AIS_Forward;
                        AIS_Def.AIS1_Reverse = _AIS_Reverse;
                    }
                }
            }
            else if (AIS_Msg_Type == 21)
            {
                AIS_Def.AIS_Msg21_TestTime = clAISDecodeFunction.Get_Test_Time(AIS_Hex_Data.Substring(4, 10));
                // Five bits after one is dropped from the digits at 25, so 0 to 31, the range
                // TypeOff_Aton_Text names.
                AIS_Def.AIS_Type_Of_Aton = (int.Parse(AIS_Hex_Data.Substring(25, 2), System.Globalization.NumberStyles.HexNumber) / 2) & 0x1F;
                AIS_Def.NameOfAton = "";
                // Offsets 26 to 59 give 24 characters, which are cut to 20. The first of each pair
                // comes from three digits shifted right by three, and the second from the byte at
                // _ii1 + 2 shifted right by one.
                for (_ii1 = 26; _ii1 < 62; _ii1 += 3)
                {
                    _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1, 3), System.Globalization.NumberStyles.HexNumber) / 8;
                    _Int_Temp = (_Int_Temp) & 0x3F;
                    AIS_Def.NameOfAton = AIS_Def.NameOfAton + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                    _Int_Temp = int.Parse(AIS_Hex_Data.Substring(_ii1 + 2, 2), System.Globalization.NumberStyles.HexNumber);
                    _Int_Temp = (_Int_Temp / 2) & 0x3F;
                    AIS_Def.NameOfAton = AIS_Def.NameOfAton + clAISDecodeFunction.GET_6_BIT_ASCII(_Int_Temp);
                }
                AIS_Def.NameOfAton = AIS_Def.NameOfAton.Substring(0, 20);
                // Accuracy is the low bit of digit 56. The longitude mask on the next line keeps
                // only the last seven of the eight digits it reads, so digit 56 is left out.
                // Latitude is seven digits from 64 shifted right by one.
                AIS_Def.PositionalAccuracy = (int)(long.Parse(AIS_Hex_Data.Substring(56, 1), System.Globalization.NumberStyles.HexNumber) & 0x01);
                AIS_Def.PositionLongitude = (int)(long.Parse(AIS_Hex_Data.Substring(56, 8), System.Globalization.NumberStyles.HexNumber) & 0x0FFFFFFF);
                AIS_Def.PositionLatitude = (int)(long.Parse(AIS_Hex_Data.Substring(64, 7), System.Globalization.NumberStyles.HexNumber) / 2 & 0x07FFFFFF);
                // Dimensions are shifted right by three here before the same A, B, C, D split used
                // for types 5 and 24.
                ui64_Temp = int.Parse(AIS_Hex_Data.Substring(71, 8), System.Globalization.NumberStyles.HexNumber) / 8 & 0x3FFFFFFF;
                AIS_Def.ShipDimensionA = ((int)ui64_Temp & 0x3FE00000) >> 21;
                AIS_Def.ShipDimensionB = ((int)ui64_Temp & 0x001FF000) >> 12;
                AIS_Def.ShipDimensionC = ((int)ui64_Temp & 0x00000FC0) >> 6;
                AIS_Def.ShipDimensionD = ((int)ui64_Temp & 0x0000003F);
                AIS_Def.ShipsLength = AIS_Def.ShipDimensionA + AIS_Def.ShipDimensionB;
                AIS_Def.ShipsBeam = AIS_Def.ShipDimensionC + AIS_Def.ShipDimensionD;
                AIS_Def.TypeOfElectronicPositionDevice = (int.Parse(AIS_Hex_Data.Substring(78, 2), System.Globalization.NumberStyles.HexNumber) / 8);
                AIS_Def.TypeOfElectronicPositionDevice = AIS_Def.TypeOfElectronicPositionDevice & 0x0F;
                // The byte at 79 holds the time stamp in bits 1 to 6 and the off-position
                // indicator in bit 0. The AtoN status is the whole byte at 81. The digit at 83
                // holds RAIM in bit 3, the virtual flag in bit 2 and the assigned-mode flag in bit
                // 1.
                AIS_Def.TimeStamp = (int.Parse(AIS_Hex_Data.Substring(79, 2), System.Globalization.NumberStyles.HexNumber) / 2) & 0x3F;
                AIS_Def.intOff_Position_Indicator = int.Parse(AIS_Hex_Data.Substring(79, 2), System.Globalization.NumberStyles.HexNumber) & 0x01;
                AIS_Def.intAtoN_Status = int.Parse(AIS_Hex_Data.Substring(81, 2), System.Globalization.NumberStyles.HexNumber);
                AIS_Def.RAIM_flag = (int.Parse(AIS_Hex_Data.Substring(83, 1), System.Globalization.NumberStyles.HexNumber) / 8) & 0x01;
                AIS_Def.VirtualAtonFlag = (int.Parse(AIS_Hex_Data.Substring(83, 1), System.Globalization.NumberStyles.HexNumber) / 4) & 0x01;
                AIS_Def.AssignedModeFlag = (int.Parse(AIS_Hex_Data.Substring(83, 1), System.Globalization.NumberStyles.HexNumber) / 2) & 0x01;
                // Here a string of exactly 108 digits already takes the length-byte path, whereas
                // type 5 needs more than 108.
                if (AIS_Hex_Data.Length >= 108)
                {
                    int _AIS_Pointer = int.Parse(AIS_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                    _AIS_Pointer = (_AIS_Pointer - 1) * 2 + 18;
                    int _Int_AIS_Ch1_Frequency = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer, 8), System.Globalization.NumberStyles.Integer);
                    int _AIS_Forward = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 12, 4), System.Globalization.NumberStyles.HexNumber);
                    int _AIS_Reverse = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 16, 4), System.Globalization.NumberStyles.HexNumber);
                    if (_Int_AIS_Ch1_Frequency > 1620000)
                    {
                        AIS_Def.AIS2_Frequency = _Int_AIS_Ch1_Frequency;
                        if (_AIS_Forward > 2)
                        {
                            AIS_Def.AIS2_Forward = _AIS_Forward;
                            AIS_Def.AIS2_Reverse = _AIS_Reverse;
                        }
                    }
                    else
                    {
                        AIS_Def.AIS1_Frequency = _Int_AIS_Ch1_Frequency;
                        if (_AIS_Forward > 2)
                        {
                            AIS_Def.AIS1_Forward = _AIS_Forward;
                            AIS_Def.AIS1_Reverse = _AIS_Reverse;
                        }
                    }
                }
                else
                {
                    int _AIS_Pointer = 88;
                    // This fallback also writes the voyage defaults used for type 5, including
                    // TypeOfElectronicPositionDevice = 0, which replaces the value decoded above.
                    AIS_Def.TypeOfElectronicPositionDevice = 0;
                    AIS_Def.EstimateTimeOfArrival = 1596;
                    AIS_Def.ShipDraught = 0;
                    int _Int_AIS_Ch1_Frequency = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer, 8), System.Globalization.NumberStyles.Integer);
                    int _AIS_Forward = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 12, 4), System.Globalization.NumberStyles.HexNumber);
                    int _AIS_Reverse = int.Parse(AIS_Hex_Data.Substring(_AIS_Pointer + 16, 4), System.Globalization.NumberStyles.HexNumber);
                    if (_Int_AIS_Ch1_Frequency > 1620000)
                    {
                        AIS_Def.AIS2_Frequency = _Int_AIS_Ch1_Frequency;
                        if (_AIS_Forward > 2)
                        {
                            AIS_Def.AIS2_Forward = _AIS_Forward;
                            AIS_Def.AIS2_Reverse = _AIS_Reverse;
                        }
                    }
                    else
                    {
                        AIS_Def.AIS1_Frequency = _Int_AIS_Ch1_Frequency;
                        if (_AIS_Forward > 2)
                        {
                            AIS_Def.AIS1_Forward = _AIS_Forward;
                            AIS_Def.AIS1_Reverse = _AIS_Reverse;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decode DSC messages. Decode DSC values can copy to Aisdatadefinition class
        /// </summary>
        /// <param name="DSC_Hex_Data">DSC message</param>
        public void Decode_DSC_String(string DSC_Hex_Data)
        {

            int _IP3 = 0, _IP2 = 0;
            // The first byte decides how the measurement block is read: 7 gives one frequency with
            // forward and reverse, and other values give a mark and space pair offset by a base
            // from the table below. Nothing here clears the definition, so fields this method does
            // not write keep their earlier values.
            int _Format_type = int.Parse(DSC_Hex_Data.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);


            // Both numbers are reset first because the loops below build them by accumulation.
            AIS_Def.ui64DSCMMSI = 0;
            AIS_Def.D_DSCMMSI = 0;
            AIS_Def.AIS_VTS_Unit_No = clAISDecodeFunction.Get_Unit_No(DSC_Hex_Data);
            // Each of the five bytes is taken as a value 0 to 99 that adds two decimal digits: the
            // total is multiplied by 100 and the byte is added. Example: bytes 0x01 and 0x17 give
            // 1 * 100 + 23 = 123. Five bytes give at most ten digits, well within ulong.
            for (int _ii = 22; _ii < 32; _ii += 2)
            {
                AIS_Def.D_DSCMMSI = (AIS_Def.D_DSCMMSI * 100) + ulong.Parse(DSC_Hex_Data.Substring(_ii, 2), System.Globalization.NumberStyles.HexNumber);
            }//VTS DATA
            // A second ten-digit number is built the same way from offsets 34 to 43. The single
            // bytes around the two numbers, at offsets 20, 32 and 44, are read below as format,
            // category and command.
            for (int _ii = 34; _ii < 44; _ii += 2)
            {
                AIS_Def.ui64DSCMMSI = (AIS_Def.ui64DSCMMSI * 100) + ulong.Parse(DSC_Hex_Data.Substring(_ii, 2), System.Globalization.NumberStyles.HexNumber);
            }

            AIS_Def.VTSFormat = int.Parse(DSC_Hex_Data.Substring(20, 2), System.Globalization.NumberStyles.HexNumber);
            AIS_Def.iVTSCategory = int.Parse(DSC_Hex_Data.Substring(32, 2), System.Globalization.NumberStyles.HexNumber);
            AIS_Def.iVTSCommand = int.Parse(DSC_Hex_Data.Substring(44, 2), System.Globalization.NumberStyles.HexNumber);

            // _IP1 is the length byte at offset 14. The data runs from 46 for _IP1 * 2 - 32
            // digits, so it ends where the EOS byte sits, at _IP1 * 2 + 14, with the ECC byte at
            // _IP1 * 2 + 16. Example: a length of 30 gives 28 data digits, EOS at 74 and ECC at
            // 76. A length below 16 makes the count negative, and Substring throws
            // ArgumentOutOfRangeException.
            int _IP1 = int.Parse(DSC_Hex_Data.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
            AIS_Def.VTS_Data = DSC_Hex_Data.Substring(46, _IP1 * 2 - 32);
            AIS_Def.VTS_EOS = int.Parse(DSC_Hex_Data.Substring(_IP1 * 2 - 4 + 18, 2), System.Globalization.NumberStyles.HexNumber);
            AIS_Def.VTS_ECC = int.Parse(DSC_Hex_Data.Substring(_IP1 * 2 - 2 + 18, 2), System.Globalization.NumberStyles.HexNumber);
            // The byte at offset 16 is a status code: zero stores "OK", and any other value stores
            // "Failed".
            if (int.Parse(DSC_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber) == 0)
            {
                AIS_Def.VTS_STATUS = "OK";
            }
            else
            {
                AIS_Def.VTS_STATUS = "Failed";
            }


            // From here, _IP1 is the offset of the measurement block, computed as length * 2 + 18.
            _IP1 = _IP1 * 2 + 18;
            // With the length 30 example the block starts at 78, right after the ECC byte.
            if (_Format_type == 7)
            {
                // The frequency is eight decimal digits. Forward and reverse are read only when
                // the string extends past the digits each needs; otherwise they stay 0.
                AIS_Def.CH_70_Frequency = int.Parse(DSC_Hex_Data.Substring(_IP1, 8), System.Globalization.NumberStyles.Integer);
                if (DSC_Hex_Data.Length > (_IP1 + 16))
                {
                    _IP2 = int.Parse(DSC_Hex_Data.Substring(_IP1 + 12, 4), System.Globalization.NumberStyles.HexNumber);
                }

                if (DSC_Hex_Data.Length > (_IP1 + 20))
                {
                    _IP3 = int.Parse(DSC_Hex_Data.Substring(_IP1 + 16, 4), System.Globalization.NumberStyles.HexNumber);
                }
                // Both values are stored only when forward exceeds 2; otherwise the CH70 fields
                // keep whatever they held before.
                if (_IP2 > 2)
                {
                    AIS_Def.CH70_Forward = _IP2;
                    AIS_Def.CH70_Reverse = _IP3;
                }
            }
            else
            {

                int _itemp = 0;
                // A format code not in this table leaves the base at 0, so mark and space are then
                // the raw four-digit numbers.
                switch (_Format_type)
                {
                    case 0x1:
                        _itemp = 2185800;
                        break;
                    case 0x02:
                        _itemp = 4205800;
                        break;
                    case 0x03:
                        _itemp = 6310300;
                        break;
                    case 0x04:
                        _itemp = 8412800;
                        break;
                    case 0x05:
                        _itemp = 12575300;
                        break;
                    case 0x06:
                        _itemp = 16802800;
                        break;
                    case 0x08:
                        _itemp = 2175300;
                        break;
                    case 0x09:
                        _itemp = 2187800;
                        break;
                }
                // Mark and space are four decimal digits each, added to the base. Example: format
                // 1 with mark "0085" gives 85 + 2185800 = 2185885.
                AIS_Def.MFHF_MARK_FRQ = int.Parse(DSC_Hex_Data.Substring(_IP1, 4), System.Globalization.NumberStyles.Integer) + _itemp;
                AIS_Def.MFHF_SPACE_FRQ = int.Parse(DSC_Hex_Data.Substring(_IP1 + 4, 4), System.Globalization.NumberStyles.Integer) + _itemp;
            }
            // The time is set last, from digits 4 to 13, the same position Decode_AIS_String uses.
            AIS_Def.AIS_VTS_TestTime = clAISDecodeFunction.Get_Test_Time(DSC_Hex_Data.Substring(4, 10));
        }
        public void Decode_TX_CHECK_String(string TB_Hex_Data)
        {
            // The two characters at offset 2 are compared as text, not as a number; a code that
            // matches no branch changes nothing. In these records the unit number, time and status
            // sit at offsets 4, 6 and 16.
            if (TB_Hex_Data.Substring(2, 2) == "35")//107  RX1 test
            {
                AIS_Def.AIS_RX1_Status = int.Parse(TB_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber);
                AIS_Def.AIS_TestTime_RX_1 = clAISDecodeFunction.Get_Test_Time(TB_Hex_Data.Substring(6, 10));
                AIS_Def.AIS_RX1_Unit_No = int.Parse(TB_Hex_Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

                // In this branch a zero status is stored as 2, so a single RX1 test never leaves a
                // status of 0.
                if (AIS_Def.AIS_RX1_Status == 0)
                {
                    AIS_Def.AIS_RX1_Status = 2;//Unknown
                }

            }
            else if (TB_Hex_Data.Substring(2, 2) == "36")//107  RX2 test
            {
                AIS_Def.AIS_RX2_Status = int.Parse(TB_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber);
                AIS_Def.AIS_TestTime_RX_2 = clAISDecodeFunction.Get_Test_Time(TB_Hex_Data.Substring(6, 10));
                AIS_Def.AIS_RX2_Unit_No = int.Parse(TB_Hex_Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

                // Same substitution of 2 for a zero RX2 status as in the RX1 branch.
                if (AIS_Def.AIS_RX2_Status == 0)
                {
                    AIS_Def.AIS_RX2_Status = 2;//Unknown
                }

            }
            else if (TB_Hex_Data.Substring(2, 2) == "07")//107  RX1 and RX2 test
            {
                // Both receivers get the same status byte, time and unit number here, and a zero
                // status is stored as is, without the substitution the single tests make.
                AIS_Def.AIS_RX1_Status = int.Parse(TB_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber);
                AIS_Def.AIS_TestTime_RX_1 = clAISDecodeFunction.Get_Test_Time(TB_Hex_Data.Substring(6, 10));
                AIS_Def.AIS_RX1_Unit_No = int.Parse(TB_Hex_Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

                AIS_Def.AIS_RX2_Status = int.Parse(TB_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber);
                AIS_Def.AIS_TestTime_RX_2 = clAISDecodeFunction.Get_Test_Time(TB_Hex_Data.Substring(6, 10));
                AIS_Def.AIS_RX2_Unit_No = int.Parse(TB_Hex_Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

            }
            else if (TB_Hex_Data.Substring(2, 2) == "31")//AIS simulate message from DEU

            {
                // Fills the general AIS time and unit fields that Decode_AIS_String also writes,
                // plus the simulate status taken from the byte at 16.
                AIS_Def.AISMsg_TestTime = clAISDecodeFunction.Get_Test_Time(TB_Hex_Data.Substring(6, 10));
                AIS_Def.AIS_Unit_No = int.Parse(TB_Hex_Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                AIS_Def.iSimulateShipStatus = int.Parse(TB_Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber);
            }


        }
        /// <summary>
        /// Splits the ship type code into tens and units digits. For tens 3 and 5 the cargo text is
        /// "NA" and the type text comes from the exact code. For other tens the type text comes
        /// from the tens digit and the cargo text from the units digit. Example: 71 gives "Cargo"
        /// and "Carrying DG, HS or MP(A)", while 52 gives "Tug" and "NA".
        /// </summary>
        public string generate_ship_cargo_type(int ShipType, int ReturnSelect)
        {
            string _ship_type_temp = "";
            string _ship_cargo_temp = "";
            // Codes below 20 and from 100 up fall to the default and get the type "NA", but they
            // still get a cargo text from their units digit.
            int _T = ShipType / 10;
            switch (_T)
            {

                case 2: _ship_type_temp = "WIG"; break;
                case 4: _ship_type_temp = "HSC"; break;
                case 5: _ship_cargo_temp = "NA";
                    // Codes 56 and 57 are not listed, so their type text stays empty while their
                    // cargo is "NA".
                    switch (ShipType)
                    {

                        case 50: _ship_type_temp = "Pilot Vessel"; break;
                        case 51: _ship_type_temp = "Search and rescue Vessel"; break;
                        case 52: _ship_type_temp = "Tug"; break;
                        case 53: _ship_type_temp = "Port tender"; break;
                        case 54: _ship_type_temp = "Vessel with anti-pollution facilities or equipment"; break;
                        case 55: _ship_type_temp = "Law enforcement vessel"; break;
                        case 58: _ship_type_temp = "Medical transports"; break;
                        case 59: _ship_type_temp = "Ships and aircraft of States not parties to an armed conflict"; break;

                    }
                    break;
                case 6: _ship_type_temp = "Passenger"; break;
                case 7: _ship_type_temp = "Cargo"; break;
                case 8: _ship_type_temp = "Tanker"; break;
                case 9: _ship_type_temp = "Other types of ships"; break;
                case 3: _ship_cargo_temp = "NA";
                    // Codes 38 and 39 are not listed, so their type text stays empty while their
                    // cargo is "NA".
                    switch (ShipType)
                    {

                        case 30: _ship_type_temp = "Fishing Vessel"; break;
                        case 31: _ship_type_temp = "Towing Vessel"; break;
                        case 32: _ship_type_temp = "Towing Vessel length of the tow excees 200 m"; break;
                        case 33: _ship_type_temp = "Vessel engaged in dredging or underwater operations"; break;
                        case 34: _ship_type_temp = "Vessel engaged in diving operations"; break;
                        case 35: _ship_type_temp = "Vessel engaged in military operations"; break;
                        case 36: _ship_type_temp = "Vessel Sailing"; break;
                        case 37: _ship_type_temp = "Pleasure craft"; break;
                    }
                    break;
                default: _ship_type_temp = "NA"; break;
            }
            // This runs only when the category has not already set the cargo, so codes in the 30s
            // and 50s keep "NA".
            if (_ship_cargo_temp == "")
            {
                switch (ShipType - ((ShipType / 10) * 10))
                {
                    case 0: _ship_cargo_temp = "All ships of this type"; break;
                    case 1: _ship_cargo_temp = "Carrying DG, HS or MP(A)"; break;
                    case 2: _ship_cargo_temp = "Carrying DG, HS or MP(B)"; break;
                    case 3: _ship_cargo_temp = "Carrying DG, HS or MP(C)"; break;
                    case 4: _ship_cargo_temp = "Carrying DG, HS or MP(D)"; break;
                    case 9: _ship_cargo_temp = "No additional information"; break;
                    case 5:
                    case 6:
                    case 7:
                    case 8: _ship_cargo_temp = "Reserved for future use"; break;
                }
            }

            // Any ReturnSelect other than the category enum value returns the cargo text; the
            // decoders pass 1 for cargo.
            if (ReturnSelect == (int)AISDecodeFunctions.AIS_SHIP_TYPE_1.eSHIP_TYPE_CATEGORY)
            {
                return _ship_type_temp;
            }
            else
            {
                return _ship_cargo_temp;
            }



        }
        /// <summary>
        /// This function return text value of Latitude
        /// </summary>
        /// <param name="Latitude"></param>
        /// <returns></returns>
        public string Calculate_Latitude(int Latitude)
        {
            // The raw value counts ten-thousandths of a minute, so 600000 units make one degree.
            // 54600000 returns "NA". Values above 0x04000000 are 27-bit negative numbers: they are
            // turned into their size and the hemisphere becomes "S".
            string _temp = "N";
            string _Lat = "NA";
            if (Latitude == 54600000)
            {
                return _Lat;
            }


            if (Latitude > 0x04000000)
            {
                Latitude = 0x08000000 - Latitude;
                _temp = "S";
            }


            // Example: 3012345 gives 5 degrees with 12345 left, which is 1 minute and 2345
            // ten-thousandths, shown as "5d01.2345 N". A south value of 0x08000000 - 600000
            // becomes 600000 and shows as "1d00.0000 S".
            int _A = Latitude / 600000;
            _Lat = _A.ToString() + "d";
            Latitude = Latitude - (Latitude / 600000) * 600000;
            _A = Latitude / 10000;
            string _B = _A.ToString();
            // Minutes are padded to two digits and the fraction to four; degrees get no padding.
            if (_B.Length < 2) { _B = "0" + _B; }
            _Lat = _Lat + _B + ".";
            _B = (Latitude - ((Latitude / 10000) * 10000)).ToString();
            while (_B.Length < 4) { _B = "0" + _B; }
            _Lat = _Lat + _B + " " + _temp;

            return _Lat;
        }
        /// <summary>
        /// This function return text value of Longitude
        /// </summary>
        /// <param name="Longitude"></param>
        /// <returns></returns>
        public string Calculate_Longitude(int Longitude)
        {
            // Same scheme as Calculate_Latitude over a 28-bit range: 108600000 returns "NA", and
            // values above 0x08000000 become 0x10000000 minus the value, with "W". Example:
            // 0x10000000 - 1200000 shows as "2d00.0000 W".
            string _temp = "E";
            string _Long = "NA";
            if (Longitude == 108600000)
            {
                return _Long;
            }
            if (Longitude > 0x08000000)
            {
                Longitude = 0x10000000 - Longitude;
                _temp = "W";
            }


            int _A = Longitude / 600000;
            _Long = _A.ToString() + "d";
            Longitude = Longitude - (Longitude / 600000) * 600000;
            _A = Longitude / 10000;
            string _B = _A.ToString();
            if (_B.Length < 2) { _B = "0" + _B; }
            _Long = _Long + _B + ".";
            _B = (Longitude - ((Longitude / 10000) * 10000)).ToString();
            while (_B.Length < 4) { _B = "0" + _B; }
            _Long = _Long + _B + " " + _temp;

            return _Long;
        }
        public string GetAIS_ETA_Time(int iETA)
        {
            string _ret = "NA";
            // Month is bits 16 to 19, day 11 to 15, hour 6 to 10 and minute 0 to 5. Each is padded
            // to two digits as "MM-DD HH:mm". A month of 0 returns "NA" without looking at the
            // other parts. Example: month 3, day 15, hour 8 and minute 5 give "03-15 08:05".
            if (((iETA >> 16) & 0xF) > 0)
            {
                _ret = "";
                if (((iETA >> 16) & 0xF) < 0xA) { _ret = "0"; }

                _ret = _ret + ((iETA >> 16) & 0xF).ToString() + "-";
                if (((iETA >> 11) & 0x1F) < 0xA) { _ret = _ret + "0"; }
                _ret = _ret + ((iETA >> 11) & 0x1F).ToString() + " ";
                if (((iETA >> 6) & 0x1F) < 0xA) { _ret = _ret + "0"; }
                _ret = _ret + ((iETA >> 6) & 0x1F).ToString() + ":";
                if ((iETA & 0x3F) < 0xA) { _ret = _ret + "0"; }
                _ret = _ret + (iETA & 0x3F).ToString();
            }
            return _ret;
        }
        public string NavigationalStatusText(int iNavigationalStatus)
        {
            string _temp = "";
            // Codes 0 to 15 map to fixed texts and 16 to "NA"; any other value comes back as its
            // decimal number. Decode_AIS_String masks the status to four bits, so the values it
            // stores stay within 0 to 15.
            switch (iNavigationalStatus)
            {
                case 0x00: _temp = "Under way using engine"; break;
                case 0x01: _temp = "At anchor"; break;
                case 0x02: _temp = "Not under command"; break;
                case 0x03: _temp = "Restricted maneuverability"; break;
                case 0x04: _temp = "Constrained by her draught"; break;
                case 0x05: _temp = "Moored"; break;
                case 0x06: _temp = "Aground"; break;
                case 0x07: _temp = "Engaged in fishing"; break;
                case 0x08: _temp = "Under way sailing"; break;
                case 0x09: _temp = "Reserved"; break;
                case 0x0a: _temp = "Reserved"; break;
                case 0x0b: _temp = "power-driven vessel towing astern"; break;
                case 0x0c: _temp = "power-driven vessel pushing ahead or towing alongside"; break;
                case 0x0d: _temp = "Reserved"; break;
                case 0x0e: _temp = "AIS-SART (active)"; break;
                case 0x0f: _temp = "Undefined"; break;
                case 0x10: _temp = "NA"; break;
                default: _temp = iNavigationalStatus.ToString(); break;

            }
            return _temp;
        }
        public string TypeOff_Aton_Text(int iAIS_Type_Of_Aton)
        {
            string _temp = "";

            // Codes 0 to 31 map to names, and values outside that range leave the text empty.
            switch (iAIS_Type_Of_Aton)
            {
                case 0: _temp = "Default, Type of AtoN not specified"; break;
                case 1: _temp = "Reference point"; break;
                case 2: _temp = "RACON or MAtoN"; break;
                case 3: _temp = "Fixced structurs off-shore"; break;
                case 4: _temp = "Emergency Wreck Marking Buoy"; break;
                case 5: _temp = "Light, without sectors"; break;
                case 6: _temp = "Light, with sectors"; break;
                case 7: _temp = "Leading Light Front"; break;
                case 8: _temp = "Leading Light Rear"; break;
                case 9: _temp = "Beacon, Cardinal N"; break;
                case 10: _temp = "Beacon, Cardinal E"; break;
                case 11: _temp = "Beacon, Cardinal S"; break;
                case 12: _temp = "Beacon, Cardinal W"; break;
                case 13: _temp = "Beacon, Port hand"; break;
                case 14: _temp = "Beacon, Starboard hand"; break;
                case 15: _temp = "Beacon, Preferred Channel port hand"; break;
                case 16: _temp = "Beacon, Preferred Channel starboard hand"; break;
                case 17: _temp = "Beacon, Isolated danger"; break;
                case 18: _temp = "Beacon, Safe water"; break;
                case 19: _temp = "Beacon, Special mark"; break;
                case 20: _temp = "Cardinal Mark N"; break;
                case 21: _temp = "Cardinal Mark E"; break;
                case 22: _temp = "Cardinal Mark S"; break;
                case 23: _temp = "Cardinal Mark W"; break;
                case 24: _temp = "Port hand Mark"; break;
                case 25: _temp = "Starboard hand Mark"; break;
                case 26: _temp = "Preferred Channel Port hand"; break;
                case 27: _temp = "Preferred Channel starboard hand"; break;
                case 28: _temp = "Isolated danger"; break;
                case 29: _temp = " Safe Water"; break;
                case 30: _temp = "Special Mark"; break;
                case 31: _temp = "Light Vessel/LANBY/Rigs"; break;

            }
            // Codes 5 to 19 get the prefix "Fixed AtoN - " and 20 to 31 get "Floating AtoN - ".
            // Codes 0 to 4 and values outside 0 to 31 get no prefix, so an unknown value still
            // returns an empty string.
            if (iAIS_Type_Of_Aton >= 5 && iAIS_Type_Of_Aton <= 19) { _temp = "Fixed AtoN - " + _temp; } else if (iAIS_Type_Of_Aton >= 20 && iAIS_Type_Of_Aton <= 31) { _temp = "Floating AtoN - " + _temp; }
            return _temp;
        }
        public string TimeToText(int iTimeStamp)
        {
            string _temp = "";
            // Values 60 to 63 map to status texts. Any other value is shown in decimal and padded
            // to two digits when it has only one, so 7 gives "07" and 45 gives "45".
            switch (iTimeStamp)
            {
                case 60: _temp = "NA"; break;
                case 61: _temp = "Manuel input mode"; break;
                case 62: _temp = "Dead reckoning"; break;
                case 63: _temp = "Positioning system is inoperative"; break;
                default: _temp = iTimeStamp.ToString();
                    if (_temp.Length == 1) { _temp = "0" + _temp; }
                    break;
            }
            return _temp;
        }
        public string Type_Of_Electronic_Position_FixingDevice(int iTypeOfElectronicPositionFixingDevice)
        {
            string _temp = "";

            // Codes 0 to 15 map to texts, with 9 to 14 all "not used"; other values come back as
            // their decimal number. The decoders mask this field to four bits before storing it.
            switch (iTypeOfElectronicPositionFixingDevice)
            {
                case 0x00: _temp = "undefined"; break;
                case 0x01: _temp = "GPS"; break;
                case 0x02: _temp = "GLONASS"; break;
                case 0x03: _temp = "Combined GPS/GLONASS"; break;
                case 0x04: _temp = "Loaran-C"; break;
                case 0x05: _temp = "Chayka"; break;
                case 0x06: _temp = "integrated navigation system"; break;
                case 0x07: _temp = "Surveyed"; break;
                case 0x08: _temp = "Galileo"; break;
                case 0x09: _temp = "not used"; break;
                case 0x0a: _temp = "not used"; break;
                case 0x0b: _temp = "not used"; break;
                case 0x0c: _temp = "not used"; break;
                case 0x0d: _temp = "not used"; break;
                case 0x0e: _temp = "not used"; break;
                case 0x0f: _temp = "internal GNSS"; break;
                default: _temp = iTypeOfElectronicPositionFixingDevice.ToString(); break;
            }
            return _temp;

        }
    }
}
