/*
 * Decodes a beacon message given as hex digits into text and into fields of one shared
 * EPIRB_DataDefinitions object. InputEPIRBdata must run first: it stores one int per hex digit in
 * EPIRBinputchar, drops a 14-digit prefix when the digits start with 2 and then B..F, and sets the
 * data-available flag the decoders check. GetProtocol branches on the format and protocol bits,
 * calls a position formatter and SetNatureOfDistressIndication, and sets iHEXID_DEFAULT, which
 * GetHexID reads, so GetProtocol must run before GetHexID. BCH_Check and BCH2_Check recompute two
 * check fields by binary polynomial division, and three methods read the raw input string instead
 * of the digit array.
 */
using System;
using System.Globalization;

namespace BusinessLayer
{
    /// <summary>
    /// Holds exactly one message at a time. Each InputEPIRBdata call rewrites the digit array, and
    /// each Get method overwrites the fields it sets in Epirb_Def, so results must be read before
    /// the next message is loaded.
    /// </summary>
    public class EPIRB_Decode
    {
        /// <summary>
        /// One hex digit per entry, 0..15, in message order after any prefix is stripped.
        /// InputEPIRBdata writes at most the first 60 entries and does not clear the rest, so
        /// positions past the parsed length keep digits from an earlier message. The decoders read
        /// indexes up to 43.
        /// </summary>
        private int[] EPIRBinputchar = new int[80];
        /// <summary>
        /// Receives the first 14 digits of input that carries the prefix InputEPIRBdata strips; for
        /// other input it keeps its earlier contents.
        /// </summary>
        private int[] EPIRBTBinfo = new int[80];

        /// <summary>
        /// Six-bit character table. The row is the top two bits of the code and the column is the
        /// low four bits, so 0x38 gives "A" and 0x0D gives "0". Codes without a character give a
        /// single space, which the decoders append like any other character.
        /// </summary>
        private readonly string[] Ascii_Values =
        { // 0    1    2    3    4    5    6    7    8    9    A    B    C    D    E    F     
            " ", "5", " ", "9", " ", " ", " ", " ", " ", " ", "4", " ", "8", "0", " ", " ", // 0
            "3", " ", " ", " ", " ", "6", " ", "/", "-", "2", " ", " ", "7", "1", " ", " ", // 1
            " ", "T", " ", "O", " ", "H", "N", "M", " ", "L", "R", "G", "I", "P", "C", "V", // 2
            "E", "Z", "D", "B", "S", "Y", "F", "X", "A", "W", "J", " ", "U", "Q", "K", " "  // 3
        };

        /// <summary>
        /// Result object shared by every decoder and handed out by the EPIRB_DataDefinitions
        /// property. InputEPIRBdata resets only the flag and three text fields, so any other field
        /// keeps a value from an earlier message until a decoder writes it again.
        /// </summary>
        private EPIRB_DataDefinitions Epirb_Def;
        /// <summary>
        /// Used only by Get_Test_time.
        /// </summary>
        private AISDecodeFunctions clAISDecodeFunction;

        /// <summary>
        /// Builds the result object and runs Clear_All_Info on it before any message is loaded, so
        /// the property already returns a prepared object before the first InputEPIRBdata call.
        /// </summary>
        public EPIRB_Decode()
        {
            Epirb_Def = new EPIRB_DataDefinitions();
            Epirb_Def.Clear_All_Info();
            clAISDecodeFunction = new AISDecodeFunctions();
        }

        /// <summary>
        /// Exposes the object every Get method fills. Callers read decoded values such as
        /// stPosition, stProtocol or stMaritimeMMSI here after calling the matching Get method.
        /// </summary>
        public EPIRB_DataDefinitions EPIRB_DataDefinitions
        {
            get
            {
                return Epirb_Def;
            }
        }

        /// <summary>
        /// National Location position from nibbles 10..13 and 24..27, formatted as "N|S deg°min'
        /// ±min'sec". A latitude degree field of 0x7F or a longitude degree field of 0xFF means no
        /// position, and the text "default" is used instead.
        /// </summary>
        public string GetNationalLocationPosition()
        {
            // Hemisphere letters start as S and W and switch to N and E when the matching flag bit
            // is clear.
            string stLatitude = "S ", stLongitude = "W ";
            int iValueLat = 0, iValueLon = 0;
            string sValue;

            // The latitude flag is bit 1 of digit 10 and the longitude flag is bit 0 of digit 13.
            // Both are read before the default test, but a default result replaces the whole half.
            if ((EPIRBinputchar[10] & 2) == 0) stLatitude = "N ";
            if ((EPIRBinputchar[13] & 1) == 0) stLongitude = "E ";

            // Latitude degrees: bit 0 of digit 10, all of digit 11 and the top two bits of digit
            // 12 form a 7-bit value. Example: digits 10..12 = 0, 0xC, 0xB give (0*16 + 12)*4 +
            // 11/4 = 50.
            iValueLat = (EPIRBinputchar[10] & 1) * 16;
            iValueLat += EPIRBinputchar[11];
            iValueLat = iValueLat * 4;
            iValueLat += EPIRBinputchar[12] / 4;

            // All seven bits set (127) means no position, so the text becomes default and no
            // minutes or offset are added.
            if ((iValueLat & 0x7f) != 0x7f)
            {
                sValue = iValueLat.ToString();
                stLatitude = stLatitude + sValue;
                // Minutes are a 5-bit count of 2-minute steps from the low two bits of digit 12
                // and the top three bits of digit 13. The bits are kept in place, which supplies
                // the factor of 2. Example: digit 12 = 0xB and digit 13 = 6 give 3*16 + 6 = 54, so
                // with the degrees above the text is N 50°54'.
                iValueLat = (EPIRBinputchar[12] & 3) * 16 + (EPIRBinputchar[13] & 14);
                sValue = iValueLat.ToString();
                stLatitude = stLatitude + "°";
                // Zero-padding keeps minutes two digits wide, so 4 prints as 04.
                if (iValueLat < 10) stLatitude = stLatitude + "0" + sValue; else stLatitude += sValue;
                stLatitude = stLatitude + "'";

                // The offset sign is bit 3 of digit 24: clear gives a minus and set gives a plus.
                if ((EPIRBinputchar[24] & 8) == 0)
                    stLatitude = stLatitude + " -";
                else
                    stLatitude = stLatitude + " +";
                // Offset minutes are bits 2..1 of digit 24, range 0..3, printed without padding.
                iValueLat = (EPIRBinputchar[24] & 6) / 2;
                sValue = iValueLat.ToString();
                stLatitude = stLatitude + sValue + "'";
                // Offset seconds are a 4-bit count of 4-second steps from bit 0 of digit 24 and
                // the top three bits of digit 25, range 0..60. Example: digit 24 = 0xB and digit
                // 25 = 4 give a plus sign, (0xB & 6)/2 = 1 minute and (16 + 4)*2 = 40 seconds, so
                // the latitude ends " +1'40".
                iValueLat = ((EPIRBinputchar[24] & 1) * 16 + (EPIRBinputchar[25] & 14)) * 2;
                sValue = iValueLat.ToString();
                if (iValueLat < 10) stLatitude = stLatitude + "0" + sValue; else stLatitude += sValue;
            }
            else
                stLatitude = "default";

            // Longitude degrees are a full byte from nibbles 14 and 15. 0xFF gives "default".
            iValueLon = EPIRBinputchar[14] * 16 + EPIRBinputchar[15];

            if (iValueLon != 0xff)
            {
                sValue = iValueLon.ToString();
                stLongitude = stLongitude + sValue;
                // Longitude minutes: digit 16 and the top bit of digit 17 form a 5-bit count,
                // doubled into 2-minute steps. Example: digits 16 and 17 = 3 and 9 give (6 + 1)*2
                // = 14.
                iValueLon = (EPIRBinputchar[16] * 2 + EPIRBinputchar[17] / 8) * 2;
                sValue = iValueLon.ToString();
                stLongitude = stLongitude + "°";
                if (iValueLon < 10) stLongitude = stLongitude + "0" + sValue; else stLongitude += sValue;
                stLongitude = stLongitude + "'";

                // The longitude offset sign is bit 0 of digit 25, the same digit whose upper bits
                // end the latitude offset.
                if ((EPIRBinputchar[25] & 1) == 0)
                    stLongitude = stLongitude + " -";
                else
                    stLongitude = stLongitude + " +";
                // Offset minutes are bits 3..2 of digit 26, range 0..3.
                iValueLon = (EPIRBinputchar[26] & 12) / 4;
                sValue = iValueLon.ToString();
                stLongitude = stLongitude + sValue + "'";
                // Offset seconds use the 4-second step again, from the low two bits of digit 26
                // and bits 3..2 of digit 27. Example: digit 26 = 6 and digit 27 = 8 give 1 minute
                // and 32 + 8 = 40 seconds.
                iValueLon = (EPIRBinputchar[26] & 3) * 16 + (EPIRBinputchar[27] & 12);
                sValue = iValueLon.ToString();
                if (iValueLon < 10) stLongitude = stLongitude + "0" + sValue; else stLongitude += sValue;
            }
            else
                stLongitude = "default";

            // When both halves are default the result reads "Latitude: default Longitude:
            // default". Otherwise each half is hemisphere, degrees, minutes and the signed offset.
            return "Latitude: " + stLatitude + " Longitude: " + stLongitude;
        }

        /// <summary>
        /// Standard Location position. Latitude comes in quarter degrees from digits 12..14, with
        /// an offset of 5-bit minutes and 4-second steps from digits 24..26. Longitude comes in
        /// quarter degrees from digits 14..17, with an offset from digits 26..28. A latitude of 127
        /// or a longitude of 255 prints default for that half.
        /// </summary>
        public string GetStadardLocationPosition()
        {
            string stLatitude = "S ", stLongitude = "W ";
            int iValueLat = 0, iValueLon = 0;
            string sValue;

            // The latitude hemisphere is bit 3 of digit 12 and the longitude hemisphere is bit 1
            // of digit 14.
            if ((EPIRBinputchar[12] & 8) == 0) stLatitude = "N ";
            if ((EPIRBinputchar[14] & 2) == 0) stLongitude = "E ";

            // Latitude degrees are the low three bits of digit 12 and all of digit 13. Example:
            // digits 12 and 13 = 3 and 5 give 53, and bit 3 is clear, so the text starts N 53.
            iValueLat = (EPIRBinputchar[12] & 7) * 16 + EPIRBinputchar[13];

            if ((iValueLat & 0x7f) != 0x7f)
            {
                sValue = iValueLat.ToString();
                stLatitude = stLatitude + sValue;
                // Minutes are the top two bits of digit 14 times 15, so 0, 15, 30 or 45. Example:
                // digit 14 = 8 gives 2*15 = 30.
                iValueLat = (EPIRBinputchar[14] / 4) * 15;
                sValue = iValueLat.ToString();
                stLatitude = stLatitude + "°";
                if (iValueLat < 10) stLatitude = stLatitude + "0" + sValue; else stLatitude += sValue;
                stLatitude = stLatitude + "'";

                if ((EPIRBinputchar[24] & 8) == 0)
                    stLatitude = stLatitude + " -";
                else
                    stLatitude = stLatitude + " +";

                // Offset minutes: the low three bits of digit 24 and the top two bits of digit 25,
                // range 0..31.
                iValueLat = (EPIRBinputchar[24] & 7) * 4 + (EPIRBinputchar[25] / 4);
                sValue = iValueLat.ToString();
                stLatitude = stLatitude + sValue + "'";
                // Offset seconds: the low two bits of digit 25 and the top two bits of digit 26
                // form a 4-bit count, times 4, range 0..60. Example: digit 25 = 5 and digit 26 = 8
                // give (1*4 + 2)*4 = 24.
                iValueLat = ((EPIRBinputchar[25] & 3) * 4 + (EPIRBinputchar[26] / 4)) * 4;
                sValue = iValueLat.ToString();
                if (iValueLat < 10) stLatitude = stLatitude + "0" + sValue; else stLatitude += sValue;
            }
            else
                stLatitude = "default";

            // Longitude degrees: bit 0 of digit 14, all of digit 15 and the top three bits of
            // digit 16 form an 8-bit value. Example: digits 14..16 = 8, 0, 0xE give (0*16 + 0)*8 +
            // 7 = 7, east because bit 1 of digit 14 is clear.
            iValueLon = (EPIRBinputchar[14] & 1) * 16 + EPIRBinputchar[15];
            iValueLon = iValueLon * 8 + EPIRBinputchar[16] / 2;

            // 255, all eight bits set, means no longitude.
            if (iValueLon != 0xff)
            {
                sValue = iValueLon.ToString();
                stLongitude = stLongitude + sValue;
                // Longitude minutes: bit 0 of digit 16 and the top bit of digit 17 give a 2-bit
                // count of 15-minute steps. Example: digit 16 = 0xE and digit 17 = 9 give (0 +
                // 1)*15 = 15.
                iValueLon = ((EPIRBinputchar[16] & 1) * 2 + EPIRBinputchar[17] / 8) * 15;
                sValue = iValueLon.ToString();
                stLongitude = stLongitude + "°";
                if (iValueLon < 10) stLongitude = stLongitude + "0" + sValue; else stLongitude += sValue;
                stLongitude = stLongitude + "'";

                // The offset sign is bit 1 of digit 26. Offset minutes take bit 0 of digit 26 and
                // all of digit 27 (0..31), and offset seconds are digit 28 times 4 (0..60).
                if ((EPIRBinputchar[26] & 2) == 0)
                    stLongitude = stLongitude + " -";
                else
                    stLongitude = stLongitude + " +";

                iValueLon = (EPIRBinputchar[26] & 1) * 16 + EPIRBinputchar[27];
                sValue = iValueLon.ToString();
                stLongitude = stLongitude + sValue + "'";
                iValueLon = EPIRBinputchar[28] * 4;
                sValue = iValueLon.ToString();
                if (iValueLon < 10) stLongitude = stLongitude + "0" + sValue; else stLongitude += sValue;
            }
            else
                stLongitude = "default";

            return "Latitude: " + stLatitude + " Longitude: " + stLongitude;
        }

        /// <summary>
        /// RLS position. Latitude and longitude are half-degree counts, and both halves share one
        /// offset validity test. A latitude count of 255 or a longitude count of 511 prints default
        /// for that half. An offset field of 15 prints default offset in both halves.
        /// </summary>
        public string GetRLSLocationPosition()
        {
            string stLatitude = "S ", stLongitude = "W ";
            int iValueLat = 0, iValueLon = 0, iValueLat1 = 0, iValueLon1 = 0;
            string sValue;

            // Hemisphere flags: bit 1 of digit 12 for latitude and bit 0 of digit 14 for
            // longitude.
            if ((EPIRBinputchar[12] & 2) == 0) stLatitude = "N ";
            if ((EPIRBinputchar[14] & 1) == 0) stLongitude = "E ";

            // Latitude count: bit 0 of digit 12, all of digit 13 and the top three bits of digit
            // 14 give eight bits in half degrees.
            iValueLat = (EPIRBinputchar[12] & 1) * 16;
            iValueLat += EPIRBinputchar[13];
            iValueLat = iValueLat * 8;
            iValueLat += EPIRBinputchar[14] / 2;

            // 255, all eight bits set, means no latitude.
            if (iValueLat != 255)
            {
                // Half-degree count to degrees and minutes. Example: 101 gives 50 degrees,
                // remainder 1 gives 3, and the literal "0" makes "30'".
                iValueLat1 = iValueLat / 2;
                sValue = iValueLat1.ToString();
                stLatitude = stLatitude + sValue;

                stLatitude = stLatitude + "°";
                iValueLat1 = iValueLat - iValueLat1 * 2;
                iValueLat1 = iValueLat1 * 3;
                sValue = iValueLat1.ToString();
                stLatitude = stLatitude + sValue + "0'";

                // Offset validity field: bit 0 of digit 25 and the top three bits of digit 26. It
                // is also the offset seconds count below, and the longitude half repeats this same
                // test, so a value of 15 marks both offsets as default.
                if ((((EPIRBinputchar[25] & 1) * 8) + (EPIRBinputchar[26] / 2)) != 0x0f)
                {
                    if ((EPIRBinputchar[24] & 2) == 0)
                        stLatitude = stLatitude + " -";
                    else
                        stLatitude = stLatitude + " +";
                    // The offset sign is bit 1 of digit 24. Offset minutes are bit 0 of digit 24
                    // and the top three bits of digit 25, range 0..15.
                    iValueLat1 = ((EPIRBinputchar[24] & 1) * 8) + (EPIRBinputchar[25] / 2);
                    sValue = iValueLat1.ToString();
                    stLatitude = stLatitude + sValue + "'";
                    // Offset seconds are the validity field times 4, range 0..56, because 15 never
                    // reaches this line. Example: digit 25 = 1 and digit 26 = 6 give (8 + 3)*4 =
                    // 44.
                    iValueLat1 = (((EPIRBinputchar[25] & 1) * 8) + (EPIRBinputchar[26] / 2)) * 4;
                    sValue = iValueLat1.ToString();
                    if (iValueLat1 < 10) stLatitude = stLatitude + "0" + sValue; else stLatitude += sValue;
                }
                else
                    stLatitude = stLatitude + " default offset";
            }
            else
                stLatitude = "default";

            // Longitude count: all of digits 15 and 16 and the top bit of digit 17 give nine bits
            // in half degrees. Example: digits 15..17 = 0, 6, 8 give (0*16 + 6)*2 + 1 = 13,
            // printed as 6°30'.
            iValueLon = EPIRBinputchar[15];
            iValueLon = iValueLon * 16;
            iValueLon += EPIRBinputchar[16];
            iValueLon = iValueLon * 2;
            iValueLon += EPIRBinputchar[17] / 8;

            // 511, all nine bits set, means no longitude.
            if (iValueLon != 511)
            {
                iValueLon1 = iValueLon / 2;
                sValue = iValueLon1.ToString();
                stLongitude = stLongitude + sValue;

                stLongitude = stLongitude + "°";
                // A remainder of 0 or 1 becomes 0 or 3, and the literal 0 after it gives 00' or
                // 30'.
                iValueLon1 = iValueLon - iValueLon1 * 2;
                iValueLon1 = iValueLon1 * 3;
                sValue = iValueLon1.ToString();
                stLongitude = stLongitude + sValue + "0'";

                if ((((EPIRBinputchar[25] & 1) * 8) + (EPIRBinputchar[26] / 2)) != 0x0f)
                {
                    // Longitude offset: the sign is bit 0 of digit 26, minutes are digit 27
                    // (0..15), and seconds are digit 28 times 4 (0..60).
                    if ((EPIRBinputchar[26] & 1) == 0)
                        stLongitude = stLongitude + " -";
                    else
                        stLongitude = stLongitude + " +";
                    iValueLon1 = EPIRBinputchar[27];
                    sValue = iValueLon1.ToString();
                    stLongitude = stLongitude + sValue + "'";
                    iValueLon1 = EPIRBinputchar[28] * 4;
                    sValue = iValueLon1.ToString();
                    if (iValueLon1 < 10) stLongitude = stLongitude + "0" + sValue; else stLongitude += sValue;
                }
                else
                    stLongitude = stLongitude + " default offset";
            }
            else
                stLongitude = "default";

            return "Latitude: " + stLatitude + " Longitude: " + stLongitude;
        }

        /// <summary>
        /// User Location position, with whole degrees and 4-minute steps and no offset part.
        /// Latitude comes from digits 22..25 and longitude from digits 25..28. A latitude of 127 or
        /// a longitude of 255 prints default.
        /// </summary>
        public string GetUserLocationPosition()
        {
            string stLatitude = "S ", stLongitude = "W ";
            int iValueLat = 0, iValueLon = 0;
            string sValue;

            // The latitude hemisphere is bit 0 of digit 22 and the longitude hemisphere is bit 0
            // of digit 25.
            if ((EPIRBinputchar[22] & 1) == 0) stLatitude = "N ";
            if ((EPIRBinputchar[25] & 1) == 0) stLongitude = "E ";

            // Latitude degrees: all of digit 23 and the top three bits of digit 24, range 0..127.
            // Example: digits 23 and 24 = 6 and 5 give 48 + 2 = 50.
            iValueLat = EPIRBinputchar[23];
            iValueLat = iValueLat * 8;
            iValueLat += EPIRBinputchar[24] / 2;

            int iValueLat1 = 0;
            if ((iValueLat & 0x7f) != 0x7f)
            {
                iValueLat1 = iValueLat;
                sValue = iValueLat1.ToString();
                stLatitude = stLatitude + sValue;
                stLatitude = stLatitude + "°";
                // Minutes: bit 0 of digit 24 and the top three bits of digit 25 form a 4-bit count
                // of 4-minute steps. Example: digit 24 = 5 and digit 25 = 2 give (8 + 1)*4 = 36,
                // so the latitude reads N 50°36' when digit 22 has bit 0 clear.
                iValueLat1 = EPIRBinputchar[24] & 1;
                iValueLat1 = iValueLat1 * 8;
                iValueLat1 = iValueLat1 + EPIRBinputchar[25] / 2;
                iValueLat1 = iValueLat1 * 4;
                if (iValueLat1 < 10)
                {
                    sValue = "0" + iValueLat1.ToString(); stLatitude = stLatitude + sValue;
                }
                else
                {
                    sValue = iValueLat1.ToString(); stLatitude = stLatitude + sValue;
                }
                stLatitude = stLatitude + "'";
            }
            else
                stLatitude = "default";

            // Longitude degrees are digits 26 and 27 taken as one byte. Minutes are digit 28 times
            // 4, range 0..60.
            iValueLon = EPIRBinputchar[26];
            iValueLon = iValueLon * 16;
            iValueLon = iValueLon + EPIRBinputchar[27];
            int iValueLon1 = 0;

            if (iValueLon != 0xff)
            {
                iValueLon1 = iValueLon;
                sValue = iValueLon1.ToString();
                stLongitude = stLongitude + sValue;
                stLongitude = stLongitude + "°";
                iValueLon1 = EPIRBinputchar[28] * 4;
                sValue = iValueLon1.ToString();
                if (iValueLon1 < 10) stLongitude = stLongitude + "0" + sValue; else stLongitude += sValue;
                stLongitude = stLongitude + "'";
            }
            else
                stLongitude = "default";

            return "Latitude: " + stLatitude + " Longitude: " + stLongitude;
        }

        /// <summary>
        /// Maps a 6-bit code to a one-character string through Ascii_Values. The mask keeps only
        /// the low six bits, so any int, even a negative one, indexes the table. For example, 0x4D
        /// gives the same "0" as 0x0D.
        /// </summary>
        public string Baudot_To_Ascii(int iValue)
        {
            return Ascii_Values[iValue & 63];
        }

        /// <summary>
        /// Loads one message. It clears the available flag first and sets it again only at the end.
        /// Input of ten characters or fewer, or a parse failure partway through, therefore leaves
        /// the flag false, which the Get methods check before decoding. A null argument throws at
        /// the Length check.
        /// </summary>
        public void InputEPIRBdata(string _stEPIRBdata)
        {
            int iLength, i;

            Epirb_Def.boDataAvailable = false;
            Epirb_Def.stAUXType = "";
            Epirb_Def.stNavigationType = "";
            Epirb_Def.stPosition = "";

            if (_stEPIRBdata.Length > 10)
            {
                // The raw string, prefix included, is kept for Get_Test_time, Get_Unit_No and
                // Get_EPIRB_TYPE_No, which read characters 0..14 of it.
                Epirb_Def.stInputString = _stEPIRBdata;

                iLength = _stEPIRBdata.Length;
                // Only the first 60 characters are parsed; anything longer is ignored.
                if (_stEPIRBdata.Length > 60)
                    iLength = 60;
                for (i = 0; i < iLength; i++)
                {
                    // Each character is parsed on its own as hex, giving 0..15. A character that
                    // is not a hex digit throws FormatException here, before the flag is set.
                    EPIRBinputchar[i] = int.Parse(_stEPIRBdata.Substring(i, 1), System.Globalization.NumberStyles.HexNumber);
                }

                // A first digit of 2 with a second digit of B..F marks the 14-digit prefix that is
                // split off. These are the values 0x2B..0x2F that Get_EPIRB_TYPE_No also accepts.
                if ((EPIRBinputchar[0] == 2) && (EPIRBinputchar[1] >= 11) && (EPIRBinputchar[1] <= 15))
                {
                    Epirb_Def.iDataFromTB = 1;

                    // Digits 0..13 go to EPIRBTBinfo, and each later digit moves down 14 places,
                    // so index 0 becomes the first message digit. Example: a 60-character input
                    // leaves 46 message digits at indexes 0..45.
                    for (i = 0; i < iLength; i++)
                    {
                        if (i < 14)
                        {
                            EPIRBTBinfo[i] = EPIRBinputchar[i];
                        }
                        else
                        {
                            EPIRBinputchar[i - 14] = EPIRBinputchar[i];
                        }
                    }
                }
                else
                {
                    Epirb_Def.iDataFromTB = 0;
                }

                // The format is bit 3 of digit 2 in the shifted array: set means long (1) and
                // clear means short (0). GetProtocol needs this value, and GetMessageFormat sets
                // it again the same way.
                int iPtr = 2;

                if ((EPIRBinputchar[iPtr] & 8) == 8)
                    Epirb_Def.iFormat = 1;
                else
                    Epirb_Def.iFormat = 0;

                Epirb_Def.boDataAvailable = true;

                // Later decoders replace this fixed text only in the branches that set
                // stDecodedMessage. Short location messages and several user codes leave it in
                // place.
                Epirb_Def.stDecodedMessage = "This is a complete message End";
            }
        }

        /// <summary>
        /// Country code: the low two bits of digit 2 and all of digits 3 and 4 form a 10-bit value,
        /// printed in decimal and also stored in stCountryCode. Example: digits 2..4 = 0xA, 5, 7
        /// give (2 &lt;&lt; 4) + 5 = 37, then (37 &lt;&lt; 4) + 7 = 599. Without data, both the
        /// return value and the field are empty.
        /// </summary>
        public string GetCountryCode()
        {
            string stReturn;

            if (Epirb_Def.boDataAvailable)
            {
                int iPtr = 2;
                int iValue = EPIRBinputchar[iPtr++] & 3;
                for (; iPtr < 5; iPtr++)
                {
                    iValue = (iValue << 4) + EPIRBinputchar[iPtr];
                }

                stReturn = Convert.ToString(iValue);
            }
            else
                stReturn = "";

            Epirb_Def.stCountryCode = stReturn;
            return stReturn;
        }

        /// <summary>
        /// Gives the format text from bit 3 of digit 2 and sets iFormat to match, so calling it
        /// before GetProtocol keeps the two consistent.
        /// </summary>
        public string GetMessageFormat()
        {
            string stReturn;

            if (Epirb_Def.boDataAvailable)
            {
                int iPtr = 2;

                if ((EPIRBinputchar[iPtr] & 8) == 8)
                {
                    stReturn = "Long format";
                    Epirb_Def.iFormat = 1;
                }
                else
                {
                    stReturn = "Short format";
                    Epirb_Def.iFormat = 0;
                }
                // Digits 0 and 1 are read after any prefix was removed, so for prefixed input
                // these tests see message digits, not the prefix.
                if ((EPIRBinputchar[0] == 2) && (EPIRBinputchar[1] == 0x0f))
                    stReturn = stReturn + " - Alarm mode";
                if ((EPIRBinputchar[0] == 13) && (EPIRBinputchar[1] == 0x00))
                    stReturn = stReturn + " - Self-Test mode";
            }
            else
                stReturn = "";
            return stReturn;
        }

        /// <summary>
        /// Decodes the identification fields. It first clears the protocol text, MMSI, call sign,
        /// aircraft, RLS and distress fields and the hex-ID selector, so earlier values do not
        /// survive in those. Other fields, such as stMaritimeID and stSpecificBeacon, change only
        /// in the branches that set them. The method relies on iFormat from InputEPIRBdata or
        /// GetMessageFormat.
        /// </summary>
        public string GetProtocol()
        {
            Epirb_Def.iHEXID_DEFAULT = 0;
            string stReturn;
            int iMessage = 0;
            Epirb_Def.stGetNatureOfDistressIndication = "";
            Epirb_Def.stMaritimeMMSI = "";
            Epirb_Def.stMaritimeRCS = "";
            Epirb_Def.stAircraftInfo = "";
            Epirb_Def.stRLSFunction = "";
            Epirb_Def.stRLSProvider = "";
            Epirb_Def.stProtocol = "";

            if (Epirb_Def.boDataAvailable)
            {
                int iPtr = 2;

                // The protocol flag is bit 2 of digit 2: set gives User (1) and clear gives
                // Location (0).
                if ((EPIRBinputchar[iPtr] & 4) == 4)
                {
                    stReturn = "User";
                    Epirb_Def.iProtocol = 1;
                }
                else
                {
                    stReturn = "Location";
                    Epirb_Def.iProtocol = 0;
                }
                // The protocol code is digit 5. For User messages only its top three bits count,
                // so digit 5 = 5 gives code 2.
                Epirb_Def.iProtocolCode = EPIRBinputchar[5];
                // Selector values: short location 0, short user 1, long location 2, long user 3.
                // Value 0 matches no case, so a short location message returns "Location" with no
                // further decoding.
                iMessage = Epirb_Def.iFormat * 2 + Epirb_Def.iProtocol;

                if (Epirb_Def.iProtocol == 1)
                {
                    Epirb_Def.iProtocolCode = Epirb_Def.iProtocolCode / 2;
                }
                switch (iMessage)
                {
                    case 0x01:
                        {
                            stReturn = " User Protocol";
                            Epirb_Def.stAUXType = "Aux. device type:";
                            iPtr = 16;
                            // The auxiliary-device code is the low bit of nibble 16 and the top
                            // bit of nibble 17, in the range 0..3.
                            int iValue = EPIRBinputchar[iPtr] & 1;
                            iValue = iValue * 2 + EPIRBinputchar[iPtr + 1] / 8;
                            if (iValue == 0x00)
                                Epirb_Def.stAUXType = "No Auxilaiary radio-location device";
                            else if (iValue == 1)
                                Epirb_Def.stAUXType = Epirb_Def.stAUXType + " 121.5 MHz";
                            else if (iValue == 2)
                                Epirb_Def.stAUXType = Epirb_Def.stAUXType + " 9 GHz SART";
                            else if (iValue == 3)
                                Epirb_Def.stAUXType = "Other auxilaiary radio-location device";
                            // Sub-protocol from the 3-bit code. Codes 0, 4 and 5 only add a word
                            // to the text.
                            switch (Epirb_Def.iProtocolCode)
                            {
                                case 0x00:
                                    stReturn = " Orbitography" + stReturn;
                                    break;
                                case 0x01:
                                    {
                                        stReturn = " Aviation" + stReturn;
                                        iPtr = 5;
                                        // Aircraft ID: seven 6-bit characters read as one run of
                                        // 42 bits, starting at bit 0 of digit 5. Two patterns
                                        // alternate. One takes bit 0 of digit p, all of digit p+1
                                        // and bit 3 of digit p+2; the other takes bits 2..0 of
                                        // digit p and bits 3..1 of digit p+1. That is why p steps
                                        // 5, 7, 8, 10, 11, 13, 14.
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        string stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = "Aircraft ID: " + stvalue;
                                        iPtr = 7;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 8;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 10;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 11;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 13;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 14;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        // The aircraft text is copied to stAircraftInfo here; the
                                        // long-user Aviation branch below does not copy it.
                                        Epirb_Def.stAircraftInfo = Epirb_Def.stDecodedMessage;
                                    }
                                    break;
                                case 0x02:
                                    {
                                        stReturn = " Maritime" + stReturn;
                                        iPtr = 5;
                                        // Uses the same 42-bit character run as Aviation. The
                                        // first character decides the label: a code point of
                                        // 48..57, a digit, gives MID, and anything else gives
                                        // Radio Call Sign.
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        string stvalue=Baudot_To_Ascii(iValue);
                                        char[] chStr=stvalue.ToCharArray();
                                        int ii=System.Convert.ToInt16(chStr[0]);

                                        if (ii >= 48 && ii < 58)
                                            Epirb_Def.stDecodedMessage = "MID: ";
                                        else
                                            Epirb_Def.stDecodedMessage = "Radio Call Sign: ";
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = stvalue;
                                        iPtr = 7;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = Epirb_Def.stMaritimeID + stvalue;
                                        iPtr = 8;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = Epirb_Def.stMaritimeID + stvalue;
                                        iPtr = 10;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = Epirb_Def.stMaritimeID + stvalue;
                                        iPtr = 11;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = Epirb_Def.stMaritimeID + stvalue;
                                        iPtr = 13;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = Epirb_Def.stMaritimeID + stvalue;
                                        iPtr = 14;
                                        // The seventh character is the specific beacon. It goes to
                                        // stSpecificBeacon and to the message, but not to
                                        // stMaritimeID, which holds six characters.
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stSpecificBeacon = stvalue;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + " Specific beacon: " + stvalue;
                                        Epirb_Def.stSpecificBeacon = stvalue;

                                        // Short messages carry the activation bits in digit 22 and
                                        // the distress code in digit 23.
                                        if (Epirb_Def.iFormat == 0)
                                        {
                                            SetNatureOfDistressIndication(EPIRBinputchar[22], EPIRBinputchar[23]);
                                        }

                                        // For a call sign, the six characters move from
                                        // stMaritimeID to stMaritimeRCS and stMaritimeID is left
                                        // empty, so only one of the two is filled.
                                        if(!Epirb_Def.stDecodedMessage.Substring(0,3).Equals("MID"))
                                        {
                                            Epirb_Def.stMaritimeRCS = Epirb_Def.stMaritimeID;
                                            Epirb_Def.stMaritimeID = "";
                                        }
                                    }
                                    break;
                                case 0x03:
                                {
                                    // Setting stProtocol here, before the beacon type is appended,
                                    // makes the final store at the end of the method skip.
                                    // stProtocol therefore keeps " Serial User Protocol", while
                                    // the return value also carries the beacon type.
                                    stReturn = " Serial" + stReturn;
                                    Epirb_Def.stProtocol = stReturn;
                                    iPtr = 5;
                                    // Beacon type: bit 0 of digit 5 and the top two bits of digit
                                    // 6, range 0..7. Example: digit 5 = 0 and digit 6 = 9 give 0 +
                                    // 2 = 2, Maritime (float free). Values 5 and 7 add no text.
                                    iValue = EPIRBinputchar[iPtr] & 0x01;
                                    iValue = iValue * 4;
                                    iValue = iValue + EPIRBinputchar[iPtr + 1] / 4;
                                    if (iValue == 0)
                                       stReturn = stReturn + ", Beacon type: Aviation";
                                    else if (iValue == 1)
                                        stReturn = stReturn + ", Beacon type: Aircraft Operator";
                                    else if (iValue == 3)
                                        stReturn = stReturn + ", Beacon type: Aircraft Address";
                                    else if (iValue == 2)
                                        stReturn = stReturn + ", Beacon type: Maritime (float free)";
                                    else if (iValue == 4)
                                        stReturn = stReturn + ",  Beacon type: Maritime (non float free)";
                                    else if (iValue == 6)
                                        stReturn = stReturn + ", Beacon type: Personal";
                                    iPtr = 6;
                                    // Serial number: bit 0 of digit 6, digits 7..10 and the top
                                    // three bits of digit 11, 20 bits in all. Example: digits
                                    // 6..11 = 1, 0, 0, 0, 1, 4 give 16, then 256, then 4096, then
                                    // 65537, and finally 65537*8 + 2 = 524298.
                                    iValue = ((EPIRBinputchar[iPtr] & 1)<<4)+EPIRBinputchar[iPtr + 1];
                                    iValue = iValue * 16;
                                    iValue = iValue + EPIRBinputchar[iPtr + 2];
                                    iValue = iValue * 16;
                                    iValue = iValue + EPIRBinputchar[iPtr + 3];
                                    iValue = iValue * 16;
                                    iValue = iValue + EPIRBinputchar[iPtr + 4];
                                    iValue = iValue * 8;
                                    iValue = iValue + EPIRBinputchar[11]/2;
                                    Epirb_Def.stMaritmeSerial=iValue.ToString();
                                    Epirb_Def.stDecodedMessage = "Serial No: " + iValue.ToString();
                                    // Bit 43, the C/S type approval flag (bit 1 of nibble 6),
                                    // chooses how the 10-bit value that follows is labelled.
                                    if ((EPIRBinputchar[6] & 2) == 2)
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + " C/S Cert. No: ";
                                    else
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + " National use: ";
                                    // The value is the low three bits of digit 14, all of digit 15
                                    // and the top three bits of digit 16. It is also stored as
                                    // text in stSerialNationalUse.
                                    iPtr = 14;
                                    iValue = EPIRBinputchar[iPtr] & 0x07;
                                    iValue = iValue * 16;
                                    iValue = iValue + EPIRBinputchar[iPtr + 1];
                                    iValue = iValue * 8;
                                    iValue = iValue + EPIRBinputchar[iPtr + 2]/2;
                                    Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + iValue.ToString();
                                    Epirb_Def.stSerialNationalUse = iValue.ToString();

                                    if (Epirb_Def.iFormat == 0)
                                    {
                                        SetNatureOfDistressIndication(EPIRBinputchar[22], EPIRBinputchar[23]);
                                    }
                                }
                                break;
                                case 0x04:
                                    stReturn = " National" + stReturn;
                                    break;
                                case 0x05:
                                    stReturn = " Spare" + stReturn;
                                    break;
                                case 0x06:
                                    {
                                        // Radio call sign: four 6-bit characters, then three 4-bit
                                        // values printed as decimal numbers, then the specific
                                        // beacon character, all from one bit run starting at digit
                                        // 5. A value of 10..15 prints two digits. The beacon
                                        // character is appended to stMaritimeRCS as well as to the
                                        // message.
                                        stReturn = " Radio call sign " + stReturn;
                                        Epirb_Def.stDecodedMessage = "ID: ";
                                        iPtr = 5;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        string stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stMaritimeRCS = stvalue;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 7;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stMaritimeRCS = Epirb_Def.stMaritimeRCS + stvalue;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 8;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stMaritimeRCS = Epirb_Def.stMaritimeRCS + stvalue;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 10;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stMaritimeRCS = Epirb_Def.stMaritimeRCS + stvalue;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 11;
                                        // Each numeric part takes bit 0 of digit p and the top
                                        // three bits of digit p+1, so p steps by one. Example:
                                        // digits 11 and 12 = 1 and 6 give 8 + 3 = 11, printed as
                                        // "11".
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=iValue.ToString();
                                        Epirb_Def.stMaritimeRCS = Epirb_Def.stMaritimeRCS + stvalue;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 12;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=iValue.ToString();
                                        Epirb_Def.stMaritimeRCS = Epirb_Def.stMaritimeRCS + stvalue;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 13;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=iValue.ToString();
                                        Epirb_Def.stMaritimeRCS = Epirb_Def.stMaritimeRCS + stvalue;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 14;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stMaritimeRCS = Epirb_Def.stMaritimeRCS + stvalue;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + " Specific beacon: " + stvalue;
                                        Epirb_Def.stSpecificBeacon = stvalue;
                                        if (Epirb_Def.iFormat == 0)
                                        {
                                            SetNatureOfDistressIndication(EPIRBinputchar[22], EPIRBinputchar[23]);
                                        }
                                    }
                                    break;
                                case 0x07:
                                    {
                                        // Test: six characters from the same run as Aviation, with
                                        // no specific beacon character.
                                        stReturn = " Test" + stReturn;
                                        Epirb_Def.stDecodedMessage = "ID: ";
                                        iPtr = 5;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        string stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 7;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 8;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 10;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 11;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1]<<1) + ((EPIRBinputchar[iPtr + 2] & 8)>>3);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 13;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14)>>1);
                                        stvalue=Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                    }
                                    break;
                            }
                        }
                        break;
                    // Long location messages. Bit 1 of digit 23 is read once here as the
                    // position-source flag, 0 for external and 2 for internal, for the branches
                    // that test it. The RLS branch reads its own flag from digit 22.
                    case 0x02:
                        {
                            int iValue = EPIRBinputchar[23] & 2;
                            switch (Epirb_Def.iProtocolCode)
                            {
                                case 0x08:
                                case 0x09:
                                case 0x0a:
                                case 0x0b:
                                case 0x0f:
                                {
                                    // National Location. Code 9 matches but adds no type word.
                                    // iHEXID_DEFAULT 59 selects the National layout in GetHexID.
                                    Epirb_Def.iHEXID_DEFAULT = 59;
                                    stReturn = "National Location Protocol";
                                    Epirb_Def.stDecodedMessage = "";
                                    Epirb_Def.stDecodedMessage = "Type: ";
                                    if (Epirb_Def.iProtocolCode == 0x08) Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + "ELT";
                                    else if (Epirb_Def.iProtocolCode == 0x0a) Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + "EPIRB";
                                    else if (Epirb_Def.iProtocolCode == 0x0b) Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + "PLB";
                                    else if (Epirb_Def.iProtocolCode == 0x0f) Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + "Test";
                                    Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + " Serial: ";
                                    iPtr = 6;
                                    // Serial: digits 6..10 as a 20-bit number with the low two
                                    // bits dropped, leaving 18 bits. Example: digits 6..10 = 0, 0,
                                    // 0, 1, 4 give 0x14 / 4 = 5.
                                    int iValue1 = (EPIRBinputchar[iPtr] << 4) + (EPIRBinputchar[iPtr + 1]);
                                    iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 2]);
                                    iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 3]);
                                    iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 4]);
                                    iValue1 = iValue1 / 4;
                                    Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + iValue1.ToString();
                                    Epirb_Def.stNavigationType = "Encoded position data source: ";
                                    Epirb_Def.stPosition = GetNationalLocationPosition();
                                    if (iValue == 0)
                                        Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Extern";
                                    else if (iValue == 2)
                                        Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Internal";
                                    Epirb_Def.stAUXType = "121.5 MHz Homing: ";
                                    // The homing flag is bit 0 of digit 23. The breaks below leave
                                    // the switch early, so exactly one of No or Yes is added.
                                    iValue = EPIRBinputchar[23] & 1;
                                    if (iValue == 0)
                                    {
                                        Epirb_Def.stAUXType = Epirb_Def.stAUXType + "No";
                                        break;
                                    }
                                    if (iValue != 1)
                                        break;
                                    Epirb_Def.stAUXType = Epirb_Def.stAUXType + "Yes";
                                    break;
                                }
                                case 0x02:
                                case 0x0c:
                                    {
                                        // Codes 2 and 12 use the Standard layout in GetHexID (65).
                                        Epirb_Def.iHEXID_DEFAULT = 65;
                                        stReturn = "Standard Location Protocol";
                                        Epirb_Def.stNavigationType = "Encoded position data source: ";
                                        Epirb_Def.stPosition = GetStadardLocationPosition();
                                        if (iValue == 0)
                                            Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Extern";
                                        else if (iValue == 2)
                                            Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Internal";
                                        Epirb_Def.stAUXType = "121.5 MHz Homing: ";
                                        // iPtr is still 2 here, so this reads bit 0 of digit 23.
                                        iValue = EPIRBinputchar[iPtr + 21] & 1;
                                        if (iValue == 0)
                                            Epirb_Def.stAUXType = Epirb_Def.stAUXType + "No";
                                        else if (iValue == 1)
                                            Epirb_Def.stAUXType = Epirb_Def.stAUXType + "Yes";
                                        int iValue2 = 0;
                                        // MMSI: digits 6..10 as a 20-bit number in decimal,
                                        // zero-padded to at least six digits. Example: digits
                                        // 6..10 = 0, 0, 1, 2, 3 give 0x123 = 291, stored as
                                        // 000291.
                                        for(int kk=6; kk<11; kk++)
                                                iValue2 = iValue2*16 + EPIRBinputchar[kk];
                                        string sMMSI=iValue2.ToString();
                                        while(sMMSI.Length < 6)
                                            sMMSI = "0" + sMMSI;
                                        Epirb_Def.stMaritimeMMSI = sMMSI;

                                        // The specific beacon is digit 11 in decimal, 0..15.
                                        int iValue1 = EPIRBinputchar[11];
                                        string sValue = iValue1.ToString();
                                        Epirb_Def.stSpecificBeacon = sValue;
                                        Epirb_Def.stDecodedMessage = "MMSI: " + sMMSI + " Specific Beacon: " + sValue;

                                        break;
                                    }
                                case 0x03:
                                {
                                    Epirb_Def.iHEXID_DEFAULT = 65;
                                    stReturn = "Standard Location Protocol";
                                    Epirb_Def.stDecodedMessage = "Aircraft ID: ";
                                    iPtr = 6;
                                    // Aircraft ID: digits 6..11 as a 24-bit number in decimal,
                                    // followed by the same six digits in hex.
                                    int iValue1 = (EPIRBinputchar[iPtr] << 4) + (EPIRBinputchar[iPtr + 1]);
                                    iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 2]);
                                    iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 3]);
                                    iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 4]);
                                    iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 5]);
                                    Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + iValue1.ToString() + "  Hex: ";
                                    for (iPtr = 6; iPtr < 12; iPtr++)
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + string.Format("{0:X}", EPIRBinputchar[iPtr]);
                                    Epirb_Def.stAircraftInfo = Epirb_Def.stDecodedMessage;
                                    Epirb_Def.stPosition = GetStadardLocationPosition();
                                    Epirb_Def.stNavigationType = "Encoded position data source: ";
                                    if (iValue == 0)
                                        Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Extern";
                                    else if (iValue == 2)
                                        Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Internal";
                                    Epirb_Def.stAUXType = "121.5 MHz Homing: ";
                                    // The hex loop left iPtr at 12, so this reads bit 0 of digit
                                    // 23, the same homing bit the other branches use.
                                    iValue = EPIRBinputchar[iPtr + 11] & 1;
                                    if (iValue == 0)
                                    {
                                        Epirb_Def.stAUXType = Epirb_Def.stAUXType + "No";
                                        break;
                                    }
                                    if (iValue != 1)
                                        break;
                                    Epirb_Def.stAUXType = Epirb_Def.stAUXType + "Yes";
                                    break;
                                }
                                case 0x0d:
                                    {
                                        Epirb_Def.iHEXID_DEFAULT = 67;
                                        stReturn = "RLS Location Protocol";
                                        Epirb_Def.stRLSFunction = "RLS Location Protocol";
                                        // iPtr is still 2, so this takes the low two bits of digit
                                        // 6 and the top two bits of digit 7. A value of 15 selects
                                        // the MMSI form; anything else selects the TAC and ID
                                        // form.
                                        int iValue1 = ((EPIRBinputchar[iPtr + 4] & 3) << 2) + (EPIRBinputchar[iPtr + 5] >> 2);
                                        if (iValue1 == 15)
                                        {
                                            Epirb_Def.stDecodedMessage = "MID: ";
                                            iPtr = 6;
                                            // MMSI: the low two bits of digit 7, digits 8..11 and
                                            // the top two bits of digit 12, 20 bits in decimal,
                                            // padded to six digits.
                                            iValue1 = ((EPIRBinputchar[iPtr + 1] & 3) << 4) + (EPIRBinputchar[iPtr + 2]);
                                            iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 3]);
                                            iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 4]);
                                            iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 5]);
                                            iValue1 = (iValue1 << 2) + (EPIRBinputchar[iPtr + 6] >> 2);
                                            string stMMSI = iValue1.ToString();
                                            while (stMMSI.Length < 6)
                                                stMMSI = "0" + stMMSI;
                                            Epirb_Def.stMaritimeMMSI = stMMSI;
                                            Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stMMSI;
                                            // The beacon number is the top two bits of digit 6.
                                            // Values 0, 1 and 2 are named; 3 stays as the digit
                                            // text.
                                            Epirb_Def.stSpecificBeacon = (EPIRBinputchar[6] >> 2).ToString();
                                            if (Epirb_Def.stSpecificBeacon == "0")
                                                Epirb_Def.stSpecificBeacon = "First EPIRB";
                                            else if (Epirb_Def.stSpecificBeacon == "1")
                                                Epirb_Def.stSpecificBeacon = "Second EPIRB";
                                            else if (Epirb_Def.stSpecificBeacon == "2")
                                                Epirb_Def.stSpecificBeacon = "Third EPIRB";
                                            Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + "  Beacon type: " + Epirb_Def.stSpecificBeacon;
                                        }
                                        else
                                        {
                                            // TAC: the low two bits of digit 6 and digits 7 and 8
                                            // form a 10-bit number. Its bits include the four
                                            // tested above, so this form runs only when those four
                                            // bits are not all set.
                                            Epirb_Def.stDecodedMessage = "RLS TAC: ";
                                            iPtr = 6;
                                            iValue1 = EPIRBinputchar[iPtr] & 0x03;
                                            iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 1]);
                                            iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 2]);
                                            Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + iValue1.ToString();
                                            Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + "  RLS ID: ";
                                            iPtr = 9;
                                            // Fourteen-bit ID: nibbles 9..11 and the top 2 bits of
                                            // nibble 12. One zero is prepended below 10000.
                                            iValue1 = (EPIRBinputchar[iPtr]);
                                            iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 1]);
                                            iValue1 = (iValue1 << 4) + (EPIRBinputchar[iPtr + 2]);
                                            iValue1 = (iValue1 << 2) + (EPIRBinputchar[iPtr + 3] >> 2);
                                            if (iValue1 < 10000) Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + "0";
                                            Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + iValue1.ToString();
                                            // The beacon type comes from the top two bits of digit
                                            // 6, and all four values are named.
                                            Epirb_Def.stSpecificBeacon = (EPIRBinputchar[6] >> 2).ToString();
                                            if (Epirb_Def.stSpecificBeacon == "0")
                                                Epirb_Def.stSpecificBeacon = "ELT";
                                            else if (Epirb_Def.stSpecificBeacon == "1")
                                                Epirb_Def.stSpecificBeacon = "EPIRB";
                                            else if (Epirb_Def.stSpecificBeacon == "2")
                                                Epirb_Def.stSpecificBeacon = "PLB";
                                            else if (Epirb_Def.stSpecificBeacon == "3")
                                                Epirb_Def.stSpecificBeacon = "Location Test Protocol";
                                            Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + "  Beacon type: " + Epirb_Def.stSpecificBeacon;
                                        }
                                        Epirb_Def.stPosition = GetRLSLocationPosition();
                                        Epirb_Def.stNavigationType = "Encoded position data source: ";
                                        // RLS reads its source flag from bit 1 of digit 22 and its
                                        // homing flag from bit 0 of digit 22, not from digit 23 as
                                        // the other branches do.
                                        iValue = EPIRBinputchar[22] & 0x02;
                                        if (iValue == 0)
                                            Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Extern";
                                        else if (iValue == 2)
                                            Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Internal";
                                        Epirb_Def.stAUXType = "121.5 MHz Homing: ";
                                        iValue = EPIRBinputchar[22] & 1;
                                        if (iValue == 0)
                                            Epirb_Def.stAUXType = Epirb_Def.stAUXType + "No";
                                        else if (iValue == 1)
                                            Epirb_Def.stAUXType = Epirb_Def.stAUXType + "Yes";
                                        // Bits 3..2 of digit 23 give the availability of the two
                                        // RLM types: bit 3 for type 1 and bit 2 for type 2.
                                        iValue = (EPIRBinputchar[23] >> 2) & 0x03;
                                        if (iValue == 3)
                                            Epirb_Def.stRLSProvider = "RLM type 1: Available, RLM type 2: Available";
                                        else if (iValue == 2)
                                            Epirb_Def.stRLSProvider = "RLM type 1: Available, RLM type 2: Na.";
                                        else if (iValue == 1)
                                            Epirb_Def.stRLSProvider = "RLM type 1: Na., RLM type 2: Available";
                                        else if (iValue == 0)
                                            Epirb_Def.stRLSProvider = "RLM type 1: Na., RLM type 2: Na.";
                                        // Bits 3..2 of digit 24 name the provider: 1 adds GALILEO,
                                        // 2 adds GLONASS, and 0 or 3 add nothing.
                                        iValue = (EPIRBinputchar[24] >> 2) & 0x03;
                                        if (iValue == 1)
                                        {
                                            Epirb_Def.stRLSProvider = Epirb_Def.stRLSProvider + ", RLS Provider: GALILEO";
                                            break;
                                        }
                                        if (iValue != 2)
                                            break;
                                        Epirb_Def.stRLSProvider = Epirb_Def.stRLSProvider + ", RLS Provider: GLONASS";
                                        break;
                                    }
                                case 0x05:
                                    {
                                        Epirb_Def.iHEXID_DEFAULT = 65;
                                        stReturn = "Standard Location Protocol";
                                        Epirb_Def.stDecodedMessage = "ELT Operator: ";
                                        iPtr = 6;
                                        // ELT operator: three 5-bit codes from digits 6..9, each
                                        // with 32 added so that they land in the upper half of
                                        // Ascii_Values. The codes are digit 6 with the top bit of
                                        // digit 7; bits 2..0 of digit 7 with the top two bits of
                                        // digit 8; and bits 1..0 of digit 8 with the top three
                                        // bits of digit 9.
                                        int iValue1 = (EPIRBinputchar[iPtr] << 1) + (EPIRBinputchar[iPtr + 1] >> 3) + 32;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + this.Baudot_To_Ascii(iValue1);
                                        iValue1 = (EPIRBinputchar[iPtr + 1] << 2 & 28) + (EPIRBinputchar[iPtr + 2] >> 2) + 32;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + this.Baudot_To_Ascii(iValue1);
                                        iValue1 = (EPIRBinputchar[iPtr + 2] << 3 & 24) + (EPIRBinputchar[iPtr + 3] >> 1) + 32;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + this.Baudot_To_Ascii(iValue1);
                                        // Serial: bit 0 of digit 9 and digits 10 and 11 form a
                                        // 9-bit number. Example: digits 9..11 = 1, 2, 3 give 256 +
                                        // 32 + 3 = 291.
                                        iValue1 = (EPIRBinputchar[iPtr + 3] << 8 & 256) + (EPIRBinputchar[iPtr + 4] << 4) + EPIRBinputchar[iPtr + 5];
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + " Serial no: " + iValue1.ToString();
                                        Epirb_Def.stAircraftInfo = Epirb_Def.stDecodedMessage;
                                        Epirb_Def.stNavigationType = "Encoded position data source: ";
                                        Epirb_Def.stPosition = GetStadardLocationPosition();
                                        if (iValue == 0)
                                            Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Extern";
                                        else if (iValue == 2)
                                            Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Internal";
                                        Epirb_Def.stAUXType = "121.5 MHz Homing: ";
                                        iValue = EPIRBinputchar[23] & 1;
                                        if (iValue == 0)
                                        {
                                            Epirb_Def.stAUXType = Epirb_Def.stAUXType + "No";
                                            break;
                                        }
                                        if (iValue != 1)
                                            break;
                                        Epirb_Def.stAUXType = Epirb_Def.stAUXType + "Yes";
                                        break;
                                    }
                                case 0x04:
                                case 0x06:
                                case 0x07:
                                    {
                                        Epirb_Def.iHEXID_DEFAULT = 65;
                                        if (Epirb_Def.iProtocolCode == 4)
                                            Epirb_Def.stDecodedMessage = "ELT - C/S TA no. ";
                                        else if (Epirb_Def.iProtocolCode == 6)
                                            Epirb_Def.stDecodedMessage = "EPIRB - C/S TA no. ";
                                        else if (Epirb_Def.iProtocolCode == 7)
                                            Epirb_Def.stDecodedMessage = "PLB - C/S TA no. ";
                                        stReturn = "Standard Location Protocol";
                                        Epirb_Def.stNavigationType = "Encoded position data source: ";
                                        if (iValue == 0)
                                            Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Extern";
                                        else if (iValue == 2)
                                            Epirb_Def.stNavigationType = Epirb_Def.stNavigationType + "Internal";
                                        Epirb_Def.stAUXType = "121.5 MHz Homing: ";
                                        // iPtr is still 2 here, so this reads bit 0 of digit 23.
                                        iValue = EPIRBinputchar[iPtr + 21] & 1;
                                        if (iValue == 0)
                                            Epirb_Def.stAUXType = Epirb_Def.stAUXType + "No";
                                        else if (iValue == 1)
                                            Epirb_Def.stAUXType = Epirb_Def.stAUXType + "Yes";
                                        iPtr = 6;
                                        // Type approval number: digit 6, digit 7 and the top two
                                        // bits of digit 8, 10 bits in all. Example: digits 6..8 =
                                        // 0, 5, 0xC give 0 + 20 + 3 = 23.
                                        iValue = (EPIRBinputchar[iPtr] << 6) + (EPIRBinputchar[iPtr + 1] << 2) + (EPIRBinputchar[iPtr + 2] >> 2);
                                        string stValue = iValue.ToString();
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stValue;
                                        // Serial: the low two bits of digit 8 and digits 9..11, 14
                                        // bits in all. Example: digits 8..11 = 0xC, 1, 0, 0 give 0
                                        // + 256 = 256.
                                        iValue = ((EPIRBinputchar[iPtr + 2] & 3) << 12) + (EPIRBinputchar[iPtr + 3] << 8) + (EPIRBinputchar[iPtr + 4] << 4) + EPIRBinputchar[iPtr + 5];
                                        stValue = iValue.ToString();
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + "  Serial no. " + stValue;
                                        Epirb_Def.stPosition = GetStadardLocationPosition();
                                        break;
                                    }
                                // Other location codes get " Unknown" and no field decoding.
                                // iHEXID_DEFAULT stays 0, so GetHexID uses its general layout.
                                default:
                                    stReturn = " Unknown";
                                    break;
                            }
                            break;
                        }
                    // Long user messages use the same auxiliary-device bits as the short case, a
                    // User Location position from digits 22..28, and the same sub-protocol codes.
                    // These branches do not call SetNatureOfDistressIndication and set fewer
                    // result fields; for example, none sets stAircraftInfo, stMaritmeSerial or
                    // stSerialNationalUse.
                    case 0x03:
                        {
                            stReturn = " User Location Protocol";
                            Epirb_Def.stAUXType = "Aux. device type:";
                            iPtr = 16;
                            int iValue = EPIRBinputchar[iPtr] & 0x01;
                            iValue = iValue * 2 + EPIRBinputchar[iPtr + 1] / 8;
                            if (iValue == 0x00)
                                Epirb_Def.stAUXType = "No Auxilaiary radio-location device";
                            else if (iValue == 1)
                                Epirb_Def.stAUXType = Epirb_Def.stAUXType + " 121.5 MHz";
                            else if (iValue == 2)
                                Epirb_Def.stAUXType = Epirb_Def.stAUXType + " 9 GHz SART";
                            else if (iValue == 3)
                                Epirb_Def.stAUXType = "Other auxilaiary radio-location device";
                            // The position is taken before the sub-protocol switch, so codes with
                            // no decoding still get it.
                            Epirb_Def.stPosition = GetUserLocationPosition();
                            switch (Epirb_Def.iProtocolCode)
                            {
                                case 0x00:
                                    stReturn = " Orbitography" + stReturn;
                                    break;
                                case 0x01:
                                    {
                                        // Same seven-character run as the short Aviation case, but
                                        // only stDecodedMessage is written.
                                        stReturn = " Aviation" + stReturn;
                                        iPtr = 5;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        string stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = "Aircraft ID: " + stvalue;
                                        iPtr = 7;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 8;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 10;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 11;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 13;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 14;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                    }
                                    break;
                                case 0x02:
                                    {
                                        // Same character run and the same choice between MID and
                                        // call sign as the short Maritime case, without the
                                        // distress decoding.
                                        stReturn = " Maritime" + stReturn;
                                        iPtr = 5;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        string stvalue = Baudot_To_Ascii(iValue);
                                        char[] chStr = stvalue.ToCharArray();
                                        int ii = System.Convert.ToInt16(chStr[0]);

                                        if (ii >= 48 && ii < 58)
                                            Epirb_Def.stDecodedMessage = "MID: ";
                                        else
                                            Epirb_Def.stDecodedMessage = "Radio Call Sign: ";
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = stvalue;
                                        iPtr = 7;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = Epirb_Def.stMaritimeID + stvalue;
                                        iPtr = 8;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = Epirb_Def.stMaritimeID + stvalue;
                                        iPtr = 10;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = Epirb_Def.stMaritimeID + stvalue;
                                        iPtr = 11;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = Epirb_Def.stMaritimeID + stvalue;
                                        iPtr = 13;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        Epirb_Def.stMaritimeID = Epirb_Def.stMaritimeID + stvalue;
                                        iPtr = 14;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + " Specific beacon: " + stvalue;
                                        Epirb_Def.stSpecificBeacon = stvalue;

                                        if (!Epirb_Def.stDecodedMessage.Substring(0, 3).Equals("MID"))
                                        {
                                            Epirb_Def.stMaritimeRCS = Epirb_Def.stMaritimeID;
                                            Epirb_Def.stMaritimeID = "";
                                        }
                                    }
                                    break;
                                case 0x03:
                                    {
                                        // Same layout as the short Serial case. Here stProtocol is
                                        // left to the final store, so it includes the beacon type.
                                        stReturn = " Serial" + stReturn;
                                        iPtr = 5;
                                        iValue = EPIRBinputchar[iPtr] & 0x01;
                                        iValue = iValue * 4;
                                        iValue = iValue + EPIRBinputchar[iPtr + 1] / 4;
                                        if (iValue == 0)
                                            stReturn = stReturn + ", Beacon type: Aviation";
                                        else if (iValue == 1)
                                            stReturn = stReturn + ", Beacon type: Aircraft Operator";
                                        else if (iValue == 3)
                                            stReturn = stReturn + ", Beacon type: Aircraft Address";
                                        else if (iValue == 2)
                                            stReturn = stReturn + ", Beacon type: Maritime (float free)";
                                        else if (iValue == 4)
                                            stReturn = stReturn + ",  Beacon type: Maritime (non float free)";
                                        else if (iValue == 6)
                                            stReturn = stReturn + ", Beacon type: Personal";
                                        iPtr = 6;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 4) + EPIRBinputchar[iPtr + 1];
                                        iValue = iValue * 16;
                                        iValue = iValue + EPIRBinputchar[iPtr + 2];
                                        iValue = iValue * 16;
                                        iValue = iValue + EPIRBinputchar[iPtr + 3];
                                        iValue = iValue * 16;
                                        iValue = iValue + EPIRBinputchar[iPtr + 4];
                                        iValue = iValue * 8;
                                        iValue = iValue + EPIRBinputchar[11] / 2;
                                        Epirb_Def.stDecodedMessage = "Serial No: " + iValue.ToString();
                                        if ((EPIRBinputchar[6] & 2) == 2)
                                            Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + " C/S Cert. No: ";
                                        else
                                            Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + " National use: ";
                                        iPtr = 14;
                                        iValue = EPIRBinputchar[iPtr] & 0x07;
                                        iValue = iValue * 16;
                                        iValue = iValue + EPIRBinputchar[iPtr + 1];
                                        iValue = iValue * 8;
                                        iValue = iValue + EPIRBinputchar[iPtr + 2] / 2;
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + iValue.ToString();
                                    }
                                    break;
                                case 0x04:
                                    stReturn = " National" + stReturn;
                                    break;
                                case 0x05:
                                    stReturn = " Spare" + stReturn;
                                    break;
                                case 0x06:
                                    {
                                        // Same call-sign layout as the short case, but the
                                        // characters go only to stDecodedMessage.
                                        stReturn = " Radio call sign " + stReturn;
                                        Epirb_Def.stDecodedMessage = "ID: ";
                                        iPtr = 5;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        string stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 7;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 8;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 10;
                                        iValue = ((EPIRBinputchar[iPtr] & 7) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 11;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = iValue.ToString();
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 12;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = iValue.ToString();
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 13;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 3) + ((EPIRBinputchar[iPtr + 1] & 14) >> 1);
                                        stvalue = iValue.ToString();
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + stvalue;
                                        iPtr = 14;
                                        iValue = ((EPIRBinputchar[iPtr] & 1) << 5) + (EPIRBinputchar[iPtr + 1] << 1) + ((EPIRBinputchar[iPtr + 2] & 8) >> 3);
                                        stvalue = Baudot_To_Ascii(iValue);
                                        Epirb_Def.stDecodedMessage = Epirb_Def.stDecodedMessage + " Specific beacon: " + stvalue;
                                        Epirb_Def.stSpecificBeacon = stvalue;

                                    }
                                    break;
                                case 0x07:
                                    // Test here only sets the protocol text.
                                    stReturn = " Test" + stReturn;
                                    break;
                            }
                        }
                        break;
                }
            }
            else
            {
                stReturn = "";
            }
            // The protocol text is stored only when stProtocol is still empty, so the text the
            // Serial case stored above is kept.
            if(Epirb_Def.stProtocol == "")
                Epirb_Def.stProtocol = stReturn;
            return stReturn;
        }

        /// <summary>
        /// Rebuilds the message as uppercase hex text with a fixed FFFE prefix, using 24 digits for
        /// short format and 32 for long. Values above 9 add 55, so 10 gives 'A' (65) and 15 gives
        /// 'F'; the others add 48. With no data, the result is FFFE alone.
        /// </summary>
        public string GetHexMessage()
        {
            string stReturn = "";

            if (Epirb_Def.boDataAvailable)
            {
                int iPtr = 24;
                if (Epirb_Def.iFormat == 1) iPtr += 8;

                for (int i = 0; i < iPtr; i++)
                {
                    int iValue = EPIRBinputchar[i];
                    if (iValue > 9)
                        iValue += 55;
                    else
                        iValue += 48;
                    stReturn = stReturn + Convert.ToChar(iValue);
                }
            }
            else
                stReturn = "";
            return "FFFE" + stReturn;
        }

        /// <summary>
        /// Builds a 15-character hex ID from the message bits, starting one bit after the top bit
        /// of digit 2. Each character takes the low three bits of digit p and the top bit of digit
        /// p+1. iHEXID_DEFAULT from GetProtocol picks how many characters come from the message and
        /// which fixed tail completes them. Every branch gives 15 in all: 9+6, 10+5, 11+4 or 15.
        /// </summary>
        public string GetHexID()
        {
            string stReturn = "";
            // HexData holds each character code; only the first 15 slots are used.
            int[] HexData = new int[50];

            if (Epirb_Def.boDataAvailable)
            {
                if (Epirb_Def.iHEXID_DEFAULT == 59) //LUT
                {
                    for (int iPtr = 2; iPtr < 11; iPtr++)
                    {
                        // Example: digits 2 and 3 = 0xA and 9 give (2 << 1) + 1 = 5, the character
                        // '5'.
                        HexData[iPtr - 2] = ((EPIRBinputchar[iPtr] & 7) << 1) + ((EPIRBinputchar[iPtr + 1] & 8) >> 3);
                        // The mask 248 clears the low three bits of a value that is at most 15, so
                        // the ninth character keeps only bit 3 and gets 3 added. It is therefore
                        // always '3' or 'B'.
                        if (iPtr == 10) HexData[iPtr - 2] = (HexData[iPtr - 2] & 248) + 3;
                        if (HexData[iPtr - 2] > 9)
                            HexData[iPtr - 2] = HexData[iPtr - 2] + 55;
                        else
                            HexData[iPtr - 2] = HexData[iPtr - 2] + 48;
                        stReturn = stReturn + Convert.ToChar(HexData[iPtr - 2]);
                    }

                    stReturn = stReturn + "F81FE0";
                }
                else if (Epirb_Def.iHEXID_DEFAULT == 65)
                {
                    for (int iPtr = 2; iPtr < 12; iPtr++)
                    {
                        HexData[iPtr - 2] = ((EPIRBinputchar[iPtr] & 7) << 1) + ((EPIRBinputchar[iPtr + 1] & 8) >> 3);
                        // The tenth character has bit 0 cleared, so 7 becomes 6.
                        if (iPtr == 11) HexData[iPtr - 2] = HexData[iPtr - 2] & 254;
                        if (HexData[iPtr - 2] > 9)
                            HexData[iPtr - 2] = HexData[iPtr - 2] + 55;
                        else
                            HexData[iPtr - 2] = HexData[iPtr - 2] + 48;
                        stReturn = stReturn + Convert.ToChar(HexData[iPtr - 2]);
                    }

                    stReturn = stReturn + "FFBFF";
                }
                else if (Epirb_Def.iHEXID_DEFAULT == 67)  
                {
                    for (int iPtr = 2; iPtr < 13; iPtr++)
                    {
                        HexData[iPtr - 2] = ((EPIRBinputchar[iPtr] & 7) << 1) + ((EPIRBinputchar[iPtr + 1] & 8) >> 3);
                        // The eleventh character is forced to '3' or 'B', as in the National
                        // layout.
                        if (iPtr == 12) HexData[iPtr - 2] = (HexData[iPtr - 2] & 248) + 3;
                        if (HexData[iPtr - 2] > 9)
                            HexData[iPtr - 2] = HexData[iPtr - 2] + 55;
                        else
                            HexData[iPtr - 2] = HexData[iPtr - 2] + 48;
                        stReturn = stReturn + Convert.ToChar(HexData[iPtr - 2]);
                    }

                    stReturn = stReturn + "FDFF";
                }
                else
                {
                    // Any other selector, including the 0 GetProtocol leaves for user, short
                    // location and unknown codes, copies 15 characters straight from the message
                    // with no fixed tail.
                    for (int iPtr = 2; iPtr < 17; iPtr++)
                    {
                        HexData[iPtr - 2] = ((EPIRBinputchar[iPtr] & 7) << 1) + ((EPIRBinputchar[iPtr + 1] & 8) >> 3);
                        if (HexData[iPtr - 2] > 9)
                            HexData[iPtr - 2] = HexData[iPtr - 2] + 55;
                        else
                            HexData[iPtr - 2] = HexData[iPtr - 2] + 48;
                        stReturn = stReturn + Convert.ToChar(HexData[iPtr - 2]);
                    }
                }
            }
            else
                stReturn = "";
            return stReturn;
        }

        /// <summary>
        /// Reads 8 digits from index 24 (short) or 32 (long) as the decimal digits of one number.
        /// It then inserts a comma after the third character and a point after the sixth. Example:
        /// digits 4,0,6,0,2,8,0,0 give 40602800 and the text 406,028.00. With no data the value is
        /// 0, which prints as "0".
        /// </summary>
        public string GetFrequency()
        {
            string stReturn = "";
            int iValue = 0;

            if (Epirb_Def.boDataAvailable)
            {
                int iPtr = 2;
                int iPtrS = 24;
                if ((EPIRBinputchar[iPtr] & 8) == 8)
                    iPtrS = 32;
                for (iPtr = iPtrS; iPtr < iPtrS + 8; iPtr++)
                    iValue = iValue * 10 + EPIRBinputchar[iPtr];
            }
            else
                iValue = 0;
            string MyStr = iValue.ToString();
            for(int i = 0; i < MyStr.Length; i++)
            {
                stReturn += MyStr.Substring(i, 1);
                if (i == 2)
                    stReturn += ",";
                else if (i == 5)
                    stReturn += ".";
            }
            return stReturn;
        }

        /// <summary>
        /// Maps the same 8-digit value to one of four channel values by threshold; a value of
        /// 4060499 or more matches none and returns 0. Example: 4060300 is at least 4060265 and
        /// below 4060320, so it returns 4060280.
        /// </summary>
        public int GetFrequencyBand()
        {
            int iValue = 0;
            int iReturn = 0;

            if (Epirb_Def.boDataAvailable)
            {
                int iPtr = 2;
                int iPtrS = 24;
                if ((EPIRBinputchar[iPtr] & 8) == 8)
                    iPtrS = 32;
                for (iPtr = iPtrS; iPtr < iPtrS + 8; iPtr++)
                    iValue = iValue * 10 + EPIRBinputchar[iPtr];
            }
            else
                iValue = 0;
            // Thresholds are checked in ascending order, so the first bound above the value
            // decides.
            if (iValue < 4060265)
                iReturn = 4060250;
            else if (iValue < 4060320)
                iReturn = 4060280;
            else if (iValue < 4060385)
                iReturn = 4060370;
            else if (iValue < 4060499)
                iReturn = 4060400;
            return iReturn;
        }

        /// <summary>
        /// Maps the same value to a channel label by threshold. With no data the value is 0, which
        /// gives the first label; anything from 4060500 up gives the last label. Example: 4060310
        /// fails the first two bounds and gives 406.031 MHz.
        /// </summary>
        public string GetFrequencyBandString()
        {
            int iValue = 0;
            string stReturn;

            if (Epirb_Def.boDataAvailable)
            {
                int iPtr = 2;
                int iPtrS = 24;
                if ((EPIRBinputchar[iPtr] & 8) == 8)
                    iPtrS = 32;
                for (iPtr = iPtrS; iPtr < iPtrS + 8; iPtr++)
                    iValue = iValue * 10 + EPIRBinputchar[iPtr];
            }
            else
                iValue = 0;
            if (iValue < 4060265)
                stReturn = "406.025 MHz";
            else if (iValue < 4060300)
                stReturn = "406.028 MHz";
            else if (iValue < 4060330)
                stReturn = "406.031 MHz";
            else if (iValue < 4060385)
                stReturn = "406.037 MHz";
            else if (iValue < 4060500)
                stReturn = "406.040 MHz";
            else
                stReturn = "406.076 MHz";
            return stReturn;
        }

        /// <summary>
        /// Prints 7 digits from index 25 (short) or 33 (long), each as its own decimal number, with
        /// a point after the third and a comma after the sixth, then " MHz". Example: digits
        /// 4,0,6,0,2,8,0 give 406.028,0 MHz. With no data the result is 0 MHz.
        /// </summary>
        public string GetFrequencyString()
        {
            string stReturn="";

            if (Epirb_Def.boDataAvailable)
            {
                int iPtr = 2;
                int iPtrS = 25;
                if ((EPIRBinputchar[iPtr] & 8) == 8)
                    iPtrS = 33;
                for (iPtr = iPtrS; iPtr < iPtrS+ 7; iPtr++)
                {
                    stReturn = stReturn + EPIRBinputchar[iPtr].ToString();
                    if (iPtr == iPtrS + 2)
                        stReturn = stReturn + ".";
                    if (iPtr == iPtrS + 5)
                        stReturn = stReturn + ",";
                }

            }
            else
                stReturn = "0";
            stReturn = stReturn + " MHz";
            return stReturn;
        }

        /// <summary>
        /// Reads 4 digits from index 32 (short) or 40 (long) as a decimal number and divides it by
        /// 16 with integer division. Example: digits 0,1,6,0 give 160 and a level of 10. The format
        /// bit is read before the data check, from whatever the array holds.
        /// </summary>
        public int GetLevel()
        {
            int iValue = 0;

            int iPtr = 2;
            int iPtrS = 32;
            if ((EPIRBinputchar[iPtr] & 8) == 8)
                iPtrS = 40;

            if (Epirb_Def.boDataAvailable)
            {
                for (iPtr = iPtrS; iPtr < iPtrS + 4; iPtr++)
                    iValue = iValue * 10 + EPIRBinputchar[iPtr];
            }
            else
                iValue = 0;
            return (iValue / 16);
        }

        /// <summary>
        /// Checks the first BCH field. It unpacks digits 2..22 into 84 bits, most significant
        /// first, and takes bits 61..81 as the stored 21-bit check value. It recomputes that value
        /// as the remainder of bits 0..60 divided by the 22-term generator over GF(2). It returns 1
        /// when all 21 bits match and 0 otherwise; bits 82 and 83, the low two bits of digit 22,
        /// take no part.
        /// </summary>
        public int BCH_Check()
        {
            int[] EPIRBBitdata = new int[90];
            int[] BCH_G = new int[50];
            int[] BCH_Test = new int[50];
            // Generator coefficients, highest power first; both end terms are 1.
            BCH_G[0] = 1;
            BCH_G[1] = 0;
            BCH_G[2] = 0;
            BCH_G[3] = 1;
            BCH_G[4] = 1;
            BCH_G[5] = 0;
            BCH_G[6] = 1;
            BCH_G[7] = 1;
            BCH_G[8] = 0;
            BCH_G[9] = 1;
            BCH_G[10] = 1;
            BCH_G[11] = 0;
            BCH_G[12] = 0;
            BCH_G[13] = 1;
            BCH_G[14] = 1;
            BCH_G[15] = 1;
            BCH_G[16] = 1;
            BCH_G[17] = 0;
            BCH_G[18] = 0;
            BCH_G[19] = 0;
            BCH_G[20] = 1;
            BCH_G[21] = 1;

            int i = 0;
            // Digit m lands at bits 4*(m-2) through 4*(m-2)+3, so bit 3 of digit 2 is bit 0, and
            // bit 61 is bit 2 of digit 17.
            for (int m = 2; m < 23; m++)
            {
                for (int n = 3; n >= 0; n--)
                {
                    EPIRBBitdata[i++] = (EPIRBinputchar[m] >> n) & 1;
                }
            }

            // Saves the check bits and zeroes them, so the division below leaves only the
            // remainder there.
            for (int tr = 61; tr <= 81; tr++)
            {
                BCH_Test[tr - 61] = EPIRBBitdata[tr];
                EPIRBBitdata[tr] = 0;
            }

            // Long division: each 1 at position s is cleared by adding the generator at s..s+21
            // modulo 2. Because the generator starts with 1, bit s becomes 0 and the leading one
            // moves right. After s = 60 only bits 61..81 can be non-zero.
            for (int s = 0; s <= 60; s++)
            {
                if (EPIRBBitdata[s] == 1)
                {
                    // Setting 0 when the bits are equal and 1 when they differ is an XOR.
                    for (int ss = 0; ss <= 21; ss++)
                    {
                        if (EPIRBBitdata[s + ss] == BCH_G[ss])
                        {
                            EPIRBBitdata[s + ss] = 0;
                        }
                        else
                        {
                            EPIRBBitdata[s + ss] = 1;
                        }
                    }
                }
            }
            // Any mismatch in the 21 bits gives 0; the loop does not stop early.
            int iMatch = 1;
            for(int k = 61; k<= 81; k++)
            {
                if (EPIRBBitdata[k] != BCH_Test[k - 61])
                    iMatch = 0;
            }
            return iMatch;
        }

        /// <summary>
        /// Checks the second BCH field over digits 22..31. After the first two bits are dropped, 26
        /// data bits are divided by a 13-term generator, and the 12-bit remainder is compared with
        /// the stored bits 26..37 of the shifted field. Returns 1 on a full match and 0 otherwise.
        /// </summary>
        public int BCH2_Check()
        {
            int[] EPIRBBitdata = new int[50];
            int[] BCH_G = new int[50];
            int[] BCH_Test = new int[50];
            BCH_G[0] = 1;
            BCH_G[1] = 0;
            BCH_G[2] = 1;
            BCH_G[3] = 0;
            BCH_G[4] = 1;
            BCH_G[5] = 0;
            BCH_G[6] = 0;
            BCH_G[7] = 1;
            BCH_G[8] = 1;
            BCH_G[9] = 1;
            BCH_G[10] = 0;
            BCH_G[11] = 0;
            BCH_G[12] = 1;

            int i = 0;
            // Unpacks 40 bits, starting with bit 3 of digit 22. The two dropped bits are bits 3
            // and 2 of digit 22, which end BCH_Check's field, so this field starts at bit 1 of
            // digit 22.
            for (int m = 22; m < 32; m++)
            {
                for (int n = 3; n >= 0; n--)
                {
                    EPIRBBitdata[i++] = (EPIRBinputchar[m] >> n) & 1;
                }
            }

            // Shifts the bits down by two so that the field starts at index 0, and keeps an
            // unshifted-index copy in BCH_Test. Positions from 26 on are cleared so that they can
            // hold the remainder.
            for (int tr = 2; tr < 40; tr++)
            {
                BCH_Test[tr - 2] = EPIRBBitdata[tr];
                EPIRBBitdata[tr - 2] = EPIRBBitdata[tr];
                if (tr >= 28)
                    EPIRBBitdata[tr - 2] = 0;
            }

            // Same GF(2) long division over data bits 0..25. With a generator 13 long, the last
            // write is at 25 + 12 = 37.
            for (int s = 0; s < 26; s++)
            {
                if (EPIRBBitdata[s] == 1)
                {
                    for (int ss = 0; ss <= 12; ss++)
                    {
                        if (EPIRBBitdata[s + ss] == BCH_G[ss])
                        {
                            EPIRBBitdata[s + ss] = 0;
                        }
                        else
                        {
                            EPIRBBitdata[s + ss] = 1;
                        }
                    }
                }
            }
            // Compares the 12 remainder bits with the saved copy at the same indexes.
            int iMatch = 1;
            for (int k = 26; k <= 37; k++)
            {
                if (EPIRBBitdata[k] != BCH_Test[k])
                    iMatch = 0;
            }
            return iMatch;
        }

        /// <summary>
        /// Sets and returns the activation and distress text. Bit 0 of the first argument chooses
        /// automatic and manual or manual only. Bit 1 says whether the low four bits of the second
        /// argument hold a distress code. GetProtocol passes digits 22 and 23. Example: 3 and 2
        /// give "Automatic and manual activation. Nature of distress: Flooding".
        /// </summary>
        public string SetNatureOfDistressIndication(int EMC_CODE_USE, int NatureOfDistress)
        {
            if ((EMC_CODE_USE & 0x01) == 0x01) Epirb_Def.stGetNatureOfDistressIndication = "Automatic and manual activation. "; else Epirb_Def.stGetNatureOfDistressIndication = "Manual activation only. ";

            if ((EMC_CODE_USE & 0x02) == 0x02)
            {
                // Nature of distress
                Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Nature of distress: ";
                // Codes 0..8 are named, and 9..15 read Spare.
                switch (NatureOfDistress & 0x0f)
                {
                    case 0x00:
                        Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Unspecified distress";
                        break;
                    case 0x01:
                        Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Fire/explosion";
                        break;
                    case 0x02:
                        Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Flooding";
                        break;
                    case 0x03:
                        Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Collision";
                        break;
                    case 0x04:
                        Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Grounding";
                        break;
                    case 0x05:
                        Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Listning, in danger of capsizing";
                        break;
                    case 0x06:
                        Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Sinking";
                        break;
                    case 0x07:
                        Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Disabled and adrift";
                        break;
                    case 0x08:
                        Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Abandoning ship";
                        break;
                    default:
                        Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Spare";
                        break;
                }
            }
            else
            {
                Epirb_Def.stGetNatureOfDistressIndication = Epirb_Def.stGetNatureOfDistressIndication + "Emergency code data not entered";
            }
            return Epirb_Def.stGetNatureOfDistressIndication;
        }

        /// <summary>
        /// Passes characters 4..14 of the raw input, prefix included, to Get_Test_Time. A raw
        /// string shorter than 15 characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTime Get_Test_time()
        {
            return clAISDecodeFunction.Get_Test_Time(Epirb_Def.stInputString.Substring(4,11));
        }

        public int Get_Unit_No()
        {
            // Characters 2 and 3 of the raw input are read as a hex byte, 0..255. Example:
            // "2B1A..." gives 0x1A = 26.
            return Int16.Parse(Epirb_Def.stInputString.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        }

        public int Get_EPIRB_TYPE_No()
        {
            // Returns the first two raw characters as a hex number when they match one of the nine
            // listed values, and 0 otherwise. Example: "2C..." gives 44 and "20..." gives 0. The
            // listed values include 0x2B..0x2F, the prefixes InputEPIRBdata strips.
            int iValue = Int16.Parse(Epirb_Def.stInputString.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            switch (iValue)
            {
                case 0x2B:
                case 0x2C:
                case 0x2D:
                case 0x2E:
                case 0x2F:
                case 0x31:
                case 0x32:
                case 0x35:
                case 0x36:
                    return Int16.Parse(Epirb_Def.stInputString.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            }
            return 0;
        }

        /// <summary>
        /// Produces the same text as GetFrequency by the same steps.
        /// </summary>
        public string GetFrequencyx()
        {
            string stReturn = "";
            int iValue = 0;

            if (Epirb_Def.boDataAvailable)
            {
                int iPtr = 2;
                int iPtrS = 24;
                if ((EPIRBinputchar[iPtr] & 8) == 8)
                    iPtrS = 32;
                for (iPtr = iPtrS; iPtr < iPtrS + 8; iPtr++)
                    iValue = iValue * 10 + EPIRBinputchar[iPtr];
            }
            else
                iValue = 0;
            string MyStr = iValue.ToString();
            for (int i = 0; i < MyStr.Length; i++)
            {
                stReturn += MyStr.Substring(i, 1);
                if (i == 2)
                    stReturn += ",";
                else if (i == 5)
                    stReturn += ".";
            }
            return stReturn;
        }
    }
}
