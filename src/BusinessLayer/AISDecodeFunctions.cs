/*
 * Decodes fields from hex-encoded test records and AIS message values into display text, such as
 * positions, course, speed, rate of turn, frequencies, power levels and status words. Most
 * converters take a raw integer field and return "NA" (or another fixed placeholder) when the
 * value is outside its valid range. TELEX_Decode reads one hex record by fixed character offsets:
 * it clears its TELEXDataDefinition, then fills it using the time and status helpers of
 * AISDecodeFunctions. HeaderDefinition is a plain record of header fields shared by the AIS, DSC
 * and TELEX data, with a method that resets them.
 */
using System;
using System.Linq;

namespace BusinessLayer
{
    class AISDecodeFunctions
    {
        /// <summary>
        /// A 64-entry table indexed by a 6-bit code: 0–31 give '@' to '_', and 32–63 give space to
        /// '?'. Dobbelt is static, so it is set before any instance field initializer runs, and
        /// index 34 therefore holds a double quote.
        /// </summary>
        readonly string[] Ascii_Values = new string[] {"@","A","B","C","D","E","F","G","H","I","J","K","L","M",
"N","O","P","Q","R","S","T","U","V","W","X","Y","Z","[","\\","]","^","_"," ","!",Dobbelt.ToString(),"#","$","%",
"&","'","(",")","*","+",",","-",".","/","0","1","2","3","4","5","6","7","8","9",":",";","<","=",">","?"};
        private static char Dobbelt = '"';

        /// <summary>
        /// Expects at least 10 hex characters holding packed bit fields, some of which share hex
        /// digits. Non-hex text makes int.Parse throw a FormatException.
        /// </summary>
        public DateTime Get_Test_Time(string st_Test_Time)
        {
            // The top 6 bits of the first byte: 0x48 / 4 = 0x12.
            int ICH70UTCHour = (int.Parse(st_Test_Time.Substring(0, 2), System.Globalization.NumberStyles.HexNumber)) / 4;
            // Reads 3 hex digits (12 bits), drops the low 3 bits and keeps 7 bits.
            int ICH70UTCMinute = ((int.Parse(st_Test_Time.Substring(1, 3), System.Globalization.NumberStyles.HexNumber)) / 8) & 0b01111111;
            int ICH70UTCSecond = (int.Parse(st_Test_Time.Substring(3, 2), System.Globalization.NumberStyles.HexNumber)) & 0b01111111;
            int ICH70UTCDay = ((int.Parse(st_Test_Time.Substring(5, 2), System.Globalization.NumberStyles.HexNumber)) / 4) & 0b00111111;
            int ICH70UTCMonth = (int.Parse(st_Test_Time.Substring(6, 2), System.Globalization.NumberStyles.HexNumber)) & 0b00011111;
            int ICH70UTCYear = int.Parse(st_Test_Time.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);

            // Each field holds two decimal digits packed as hex nibbles. Printing it as hex and
            // parsing that text as decimal gives the plain number: 0x12 → "12" → 12. A nibble from
            // A to F makes the parse throw. The width-2 padding adds a leading space, which
            // NumberStyles.Integer accepts.
            st_Test_Time = string.Format("{0,2:X}", ICH70UTCHour);
            ICH70UTCHour = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);
            st_Test_Time = string.Format("{0,2:X}", ICH70UTCMinute);
            ICH70UTCMinute = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);
            st_Test_Time = string.Format("{0,2:X}", ICH70UTCSecond);
            ICH70UTCSecond = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);
            st_Test_Time = string.Format("{0,2:X}", ICH70UTCDay);
            ICH70UTCDay = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);
            st_Test_Time = string.Format("{0,2:X}", ICH70UTCMonth);
            ICH70UTCMonth = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);
            // The year byte becomes the last two digits of a year in the 2000s.
            st_Test_Time = "20"+string.Format("{0:X2}", ICH70UTCYear);
            ICH70UTCYear = int.Parse(st_Test_Time, System.Globalization.NumberStyles.Integer);

            // Throws ArgumentOutOfRangeException if a decoded field is out of range, for example
            // month 0 or day 32.
            return new DateTime(ICH70UTCYear, ICH70UTCMonth, ICH70UTCDay, ICH70UTCHour, ICH70UTCMinute, ICH70UTCSecond);
        }

        public string GET_6_BIT_ASCII(int iValue)
        {
            // The mask keeps the index in 0–63, so the lookup never goes out of the array's
            // bounds.
            return Ascii_Values[iValue & 0x3F];
        }

        public int Get_Unit_No(string Data_Hex_String)
        {
            // The unit number is the hex byte at characters 2–3. Get_Unit_No4 below reads
            // characters 4–5 instead.
            return int.Parse(Data_Hex_String.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        }
        public int Get_Unit_No4(string Data_Hex_String)
        {
            return int.Parse(Data_Hex_String.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        }
        /// <summary>
        /// The input is in 1/10000 minute, so 600000 units make one degree. 54600000 is 91 degrees
        /// and returns "NA". Example: 33300000 → 55 degrees with 300000 left over → minutes 30 and
        /// fraction 0 → "55d30.0000 N".
        /// </summary>
        public string LatitudeConversion(int Latitude)
        {
            string PositionDirText = "N";
            string LatitudeDegreeText = "NA";

            if (Latitude != 54600000)
            {
                // A value above 2^26 is read as a negative 27-bit two's-complement value, so 2^27
                // minus it gives the southern magnitude.
                if (Latitude > 67108864)
                {
                    Latitude = 134217728 - Latitude;
                    PositionDirText = "S";
                }
                string DecimalValue;
                int DegreeValue = Latitude / 600000;
                LatitudeDegreeText = DegreeValue.ToString() + "d";
                Latitude -= (Latitude / 600000) * 600000;

                int MinutesValue = Latitude / 10000;
                DecimalValue = MinutesValue.ToString();
                // Minutes are padded to two digits and the fraction to four, so the text keeps a
                // fixed shape.
                if (DecimalValue.Length < 2) { DecimalValue = "0" + DecimalValue; }
                LatitudeDegreeText = LatitudeDegreeText + DecimalValue + ".";

                DecimalValue = (Latitude - ((Latitude / 10000) * 10000)).ToString();
                while (DecimalValue.Length < 4) { DecimalValue = "0" + DecimalValue; }

                LatitudeDegreeText = LatitudeDegreeText + DecimalValue + " " + PositionDirText;
            }

            return LatitudeDegreeText;
        }
        public string RemoveDummyChrFromEndOfString(string InputString)
        {
            // Removes the padding "@" characters at the end; an "@" inside the text stays.
            while (InputString.EndsWith("@"))
            {
                // The loop also stops once the string is empty, because EndsWith is false then.
                InputString = InputString.Substring(0, InputString.Length - 1);
            }
            return InputString;
        }
        /// <summary>
        /// Uses the same units and format as LatitudeConversion. 108600000 is 181 degrees and
        /// returns "NA".
        /// </summary>
        public string LongitudeConversion(int Longitude)
        {
            string PositionDirText = "E";
            string LongitudeDegreeText = "NA";

            if (Longitude != 108600000)
            {
                // A value above 2^27 is a negative 28-bit value. Example: 262435456 → 268435456 −
                // 262435456 = 6000000 → "10d00.0000 W".
                if (Longitude > 0x8000000)
                {
                    Longitude = 268435456 - Longitude;
                    PositionDirText = "W";
                }
                string DecimalValue;
                int DegreeValue = Longitude / 600000;
                LongitudeDegreeText = DegreeValue.ToString() + "d";
                Longitude -= (Longitude / 600000) * 600000;

                int MinutesValue = Longitude / 10000;
                DecimalValue = MinutesValue.ToString();
                if (DecimalValue.Length < 2) { DecimalValue = "0" + DecimalValue; }
                LongitudeDegreeText = LongitudeDegreeText + DecimalValue + ".";

                DecimalValue = (Longitude - ((Longitude / 10000) * 10000)).ToString();
                while (DecimalValue.Length < 4) { DecimalValue = "0" + DecimalValue; }

                LongitudeDegreeText = LongitudeDegreeText + DecimalValue + " " + PositionDirText;
            }

            return LongitudeDegreeText;
        }
        /// <summary>
        /// The input is in tenths of a degree, and 3600 or above returns "NA". Example: 1234 →
        /// "123.4".
        /// </summary>
        public string COGConversion(int iCOG)
        {
            string strCOG = "NA";
            if (iCOG < 3600)
            {
                int COGInteger = iCOG / 10;
                strCOG = COGInteger.ToString() + "." + (iCOG - (iCOG / 10) * 10).ToString();
            }
            return strCOG;
        } 
        /// <summary>
        /// The input is in tenths of a knot, and 1023 or above returns "NA". Example: 125 → "12.5
        /// Knots".
        /// </summary>
        public string SOGConversion(int iSOG)
        {
            string strSOG = "NA";
            if (iSOG < 1023)
            {
                int SOGInteger = iSOG / 10;
                strSOG = SOGInteger.ToString() + "." + (iSOG - (iSOG / 10) * 10).ToString()+" Knots";
            }
            return strSOG;
        }
        public string ROTConversion(int iROT)
        {
            string strROT = "NA";
            float ROT;
            // Expects an unsigned byte. 128 and values of 256 or more return "NA". Codes 0–127
            // turn right, and 129–255 are negative codes that turn left.
            if ((iROT < 256) && (iROT != 128))
            {
                if (iROT < 128) {
                    // The square of the code divided by 22.759, truncated toward zero. Example:
                    // 100 → 10000 / 22.759 ≈ 439.4 → "439 Right".
                    ROT = iROT * iROT / 22.759f;
                    int ROTInteger = (int)(ROT);
                    strROT = ROTInteger.ToString() + " Right";
                } else {
                    // Gives the magnitude of the negative code. Example: 200 → 56 → 3136 / 22.759
                    // ≈ 137.8 → "137 Left".
                    iROT = 256 - iROT;
                    ROT = iROT * iROT / 22.759f;
                    strROT = ((int)ROT).ToString() + " Left";
                }
            }
            return strROT;
        }
        public string HEADINGConversion(int iHEADING)
        {
            string strHEADING = "NA";
            // Whole degrees are printed as they are, and 511 or above returns "NA".
            if (iHEADING < 511) { strHEADING = iHEADING.ToString(); }
            return strHEADING;
        }
        public string DRAUGHTConversion(int iDRAUGHT)
        {
            string strDRAUGHT = "NA";
            // The input is in tenths of a metre. Zero or a negative value returns "NA". Example:
            // 57 → "5.7m".
            if (iDRAUGHT > 0)
            {
                int DRAUGHTInteger = iDRAUGHT / 10;
                strDRAUGHT = DRAUGHTInteger.ToString() + "." + (iDRAUGHT - (iDRAUGHT / 10) * 10).ToString()+"m";
            }
            return strDRAUGHT;
        }
        public string GenerateTestTimestampToRecord(DateTime RawValue)
        {
            string TestTimeValue;
            //create string from date and time
            TestTimeValue = String.Format("{0:HH:mm:ss}", RawValue);
            TestTimeValue = TestTimeValue + " / " + String.Format("{0:dd-MM-yyyy}", RawValue);
            return TestTimeValue;
        }
        public string Freq_To_Text(int iFreq)
        {
            string strFreq;
            strFreq = iFreq.ToString();
            // Only a 7-digit value is formatted. Example: 1568250 → "156.825,0 MHz". Any other
            // length returns "NA".
            if (strFreq.Length == 7)
            {
                strFreq = strFreq.Substring(0, 3) + "." + strFreq.Substring(3, 3) + "," + strFreq.Substring(6, 1) + " MHz";
            }
            else
            {
                strFreq = "NA";
            }
            return strFreq;
        }
        public string Freq_Status_Check(int iFreq, int iFreq_Ref, int iFreq_Delta)
        {
            string strFreq = "NA";
            // The window is strict at both ends. For reference 1568250 and delta 10, 1568255 gives
            // "Yes", and 1568260 gives "No". A value outside the window gives "No" only if it is
            // positive; otherwise "NA" stays.
            if (((iFreq_Ref + iFreq_Delta) > iFreq) && ((iFreq_Ref - iFreq_Delta) < iFreq)) strFreq = "Yes"; else { if ((iFreq > 0)) { strFreq = "No"; } }
            return strFreq;
        }
        public string Power_Status_Check(int iFPower, int iRPower, int iFPowerMin, int iRPowerMax)
        {
            string strFreq = "NA";
            // Both limits are strict. Because the else branch always sets "No", this method never
            // returns "NA".
            if ((iFPowerMin < iFPower) && (iRPower < iRPowerMax)) { strFreq = "Yes"; } else { strFreq = "No"; }
            return strFreq;            
        }
        public string Power_To_Text(int iFPower, int iRPower)
        {
            string strFreq;
            strFreq = iFPower.ToString();
            // The forward value needs at least two printed characters, so a single-digit value
            // such as 9 gives "NA". Both powers are in tenths of a watt. Example: 125 and 3 →
            // "F:12.5W R:0.3W".
            if (strFreq.Length > 1)
            {
                strFreq = "F:" + (iFPower / 10).ToString() + "." + (iFPower - (iFPower / 10) * 10).ToString() + "W R:";
                strFreq = strFreq + (iRPower / 10).ToString() + "." + (iRPower - (iRPower / 10) * 10).ToString() + "W";
            }
            else
            {
                strFreq = "NA";
            }
            return strFreq;
        }
        public string Power_To_Text_Watt(int iFPower, int iRPower)
        {
            string strFreq;
            strFreq = iFPower.ToString();
            // Same rule and units as Power_To_Text, in longer wording. Example: 125 and 3 →
            // "Fwd.:12.5 Watt Ref.:0.3 Watt".
            if (strFreq.Length > 1)
            {
                strFreq = "Fwd.:" + (iFPower / 10).ToString() + "." + (iFPower - (iFPower / 10) * 10).ToString() + " Watt Ref.:";
                strFreq = strFreq + (iRPower / 10).ToString() + "." + (iRPower - (iRPower / 10) * 10).ToString()+" Watt";
            }
            else
            {
                strFreq = "NA";
            }
            return strFreq;
        }
        public string PositionAccuracyText(int iPositionAccuracy)
        {
            if (iPositionAccuracy == 0) { return "Low > 10m"; }
            if (iPositionAccuracy == 1) { return "High <= 10m"; }
            // Any value other than 0 or 1 gives a single space.
            return " ";
        }
        public string GetVTS_MMSI_NoText(ulong iCH70MMSI)
        {
            if (iCH70MMSI > 0) { return "Yes"; } else { return "NA"; };
        }
        public string GetVTS_CATEGORY_103_Text(int iCH70Category)
        {
            if (iCH70Category == 103) { return "Yes"; } else { return "NA"; };
        }
        //! Get string value from AIS_Simulate_Status
        public string GetAIS_Simulate_Status(int iSimulate_Status)
        {
            // Any value other than 1 or 0 leaves the empty string.
            string strSimulateStatus = "";

            if (iSimulate_Status == 1)
            {
                strSimulateStatus = "Yes";
            }
            else if (iSimulate_Status == 0)
            {
                strSimulateStatus = "No";
            }
            return strSimulateStatus;
        }
        //! Get string value from iSimulate_Status
        public string Get_Received_Status(int iSimulate_Status)
        {
            // Any value other than 1 or 0 leaves the empty string.
            string strSimulateStatus = "";

            if (iSimulate_Status == 1)
            {
                strSimulateStatus = "OK";
            }
            else if (iSimulate_Status == 0)
            {
                strSimulateStatus = "Failed";
            }
            return strSimulateStatus;
        }
        //! Get string value with Coordinates 
        public string GetCoordinates(string DSC_Hex_Data)
        {
            string strCoordinates = "-";
            // At least 10 hex characters (five bytes) are needed, and anything after them is
            // ignored. Shorter input returns "-".
            if (DSC_Hex_Data.Length > 9)
            {
                int Index = 0;
                // Each byte is printed as its decimal value, not its hex digits. The first three
                // bytes are split into single digits with separators, and the last two are
                // appended whole. Example: "0134050C1E" → "0 15.20 512.30".
                strCoordinates = Convert_To_2_Digits(DSC_Hex_Data.Substring(Index, 2)).Substring(0, 1)+" ";
                strCoordinates = strCoordinates + Convert_To_2_Digits(DSC_Hex_Data.Substring(Index, 2)).Substring(1, 1);
                Index = Index + 2;
                strCoordinates = strCoordinates + Convert_To_2_Digits(DSC_Hex_Data.Substring(Index, 2)).Substring(0, 1) + ".";
                strCoordinates = strCoordinates + Convert_To_2_Digits(DSC_Hex_Data.Substring(Index, 2)).Substring(1, 1);
                Index = Index + 2;
                strCoordinates = strCoordinates + Convert_To_2_Digits(DSC_Hex_Data.Substring(Index, 2)).Substring(0, 1) + " ";
                strCoordinates = strCoordinates + Convert_To_2_Digits(DSC_Hex_Data.Substring(Index, 2)).Substring(1, 1);
                Index = Index + 2;
                // A byte of 0x64 or more gives three digits here, so the result then grows by one
                // character.
                strCoordinates = strCoordinates + Convert_To_2_Digits(DSC_Hex_Data.Substring(Index, 2)) + ".";
                Index = Index + 2;
                strCoordinates = strCoordinates + Convert_To_2_Digits(DSC_Hex_Data.Substring(Index, 2));
              }
               return strCoordinates;
        }
        public string Get_DSC_UTC(string DSC_Hex_Data)
        {
            string strUTC = "99.99";
            // Two bytes give hours and minutes as decimal values. Example: "0C1E" → "12:30". With
            // fewer than 4 characters the method returns "99.99".
            if (DSC_Hex_Data.Length > 3)
            {
               int Index = 0;
               strUTC = Convert_To_2_Digits(DSC_Hex_Data.Substring(Index, 2)) + ":";
               Index = Index + 2;
               strUTC = strUTC + Convert_To_2_Digits(DSC_Hex_Data.Substring(Index, 2));
            }
            return strUTC;
        }
        /// <summary>
        /// Convert strHex from value to a 2 digit decimal value
        /// </summary>
        private string Convert_To_2_Digits(string stHex)
        {
            // Only the first two characters are parsed. A byte of 0x64 or more gives a three-digit
            // string, because padding only lengthens short results.
            string strDec = int.Parse(stHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber).ToString();
            if (strDec.Length < 2) { strDec = "0" + strDec; }
            return strDec;
        }
        /// <summary>
        /// AIS navigational status; 14 is an active SART, 15 a SART under test.
        /// </summary>
        public enum NAVIGATION_STATUS
        {
            eRESERVED_13 = 13,
            eSART_ACTIVE = 14,
            eSART_TEST = 15
        }
        public enum TX_CHECK_INDICATOR
        {
            eENABLE = 1
        }
        /// <summary>
        /// Selector for generate_ship_cargo_type: 0 gives the ship type.
        /// </summary>
        public enum AIS_SHIP_TYPE_1
        {
            eSHIP_TYPE_CATEGORY = 0
        }
    }
    /// <summary>
    /// Holds one TELEXDataDefinition that each decode clears and refills, and an AISDecodeFunctions
    /// for the time and status helpers.
    /// </summary>
    public class TELEX_Decode
    {
        TELEXDataDefinition TELEX_Def;
        AISDecodeFunctions clAISDecodeFunction;

        public TELEX_Decode()
        {
            TELEX_Def = new TELEXDataDefinition();
            clAISDecodeFunction = new AISDecodeFunctions();
            TELEX_Def.Clear_All_Info();
        }
        public void TELEX_Data_Clear()
        {
            TELEX_Def.Clear_All_Info();
        }
        public TELEXDataDefinition TELEXdatadefinition
        {
            get { return TELEX_Def; }
        }
        string Convert_to_TELEX_Freq(int iFrq)
        {
            //! Calculate TELEX Frequency
            int[] iFrq_Fault = new int[] { 21745, 41775, 62680, 83765, 125200, 166950 };
            // The entry is divided by 10 and printed with the current culture's decimal separator.
            // Example: index 0 → "2174.5", and index 2 → "6268". An index outside 0–5 throws
            // IndexOutOfRangeException.
            return (iFrq_Fault[iFrq] / 10f).ToString();
        }
        public void Decode_TELEX_String(string Hex_Data)
        {
            // Clearing first means that, after this call, only the slot named by this record holds
            // a frequency and status.
            TELEX_Def.Clear_All_Info();
            // Record layout by hex characters: 4–5 are the unit number, 6–15 the packed test time,
            // 16–17 the received status and 18–19 the frequency index. At least 20 characters are
            // required.
            TELEX_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(6, 10));
            TELEX_Def.TELEX_Unit_No = int.Parse(Hex_Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            int index = int.Parse(Hex_Data.Substring(18, 2), System.Globalization.NumberStyles.HexNumber);
            // The same index picks both the slot in TELEX_FRQ and the entry in the frequency
            // table, so it must be valid for both.
            TELEX_Def.TELEX_FRQ[index] = Convert_to_TELEX_Freq(index);
            // A status byte of 1 gives "OK", 0 gives "Failed", and anything else gives an empty
            // string.
            TELEX_Def.TELEX_FRQ_Status[index] = clAISDecodeFunction.Get_Received_Status(int.Parse(Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber));
        }
    }
    /// <summary>
    /// Global generic header definition for AIS, DSC and TELEX
    /// </summary>
    public class HeaderDefinition
    {
        public int UNIT_Type { get; set; }
        public string stHeader { get; set; }
        public int Unit_No { get; set; }
        public DateTime TestTime { get; set; }
        public string stGroup_type { get; set; }
        public long AIS_MMSI_Number { get; set; }
        public string stDSC_MMSI { get; set; }
        public UInt64 ui64DSCMMSI { get; set; }
        public int iAIS_Msg_No { get; set; }
        public int TimeStamp { get; set; }
        public int iVTSCategory { get; set; }
        //! Clear record
        public void Clear_All_Info()
        {
            // TestTime is not reset here and keeps its previous value.
            UNIT_Type = 0;
            iAIS_Msg_No = 0;
            stHeader = "";
            stGroup_type = "";
            Unit_No = 0;
            TimeStamp = 0;
            iVTSCategory = 0;
            AIS_MMSI_Number = 0; 
            stDSC_MMSI = "";
            ui64DSCMMSI = 0;
        }
    
    }
}
