/*
 * Decodes one hex-encoded Radar SART record into the RadarSartDefinition owned by the decoder,
 * which callers read through RadarSartdatadefinition. Each decode first clears the data. It then
 * takes the test time from characters 4-13, the unit number from byte 1, and a frequency and a
 * level as digit text through ConvertAscii.
 */
using System;

namespace BusinessLayer
{
    public class Radar_Sart_Decode
    {
        RadarSartDefinition Radar_SART_Def = null;
        AISDecodeFunctions clAISDecodeFunction = null;
        public Radar_Sart_Decode()
        {
            Radar_SART_Def = new RadarSartDefinition();
            clAISDecodeFunction = new AISDecodeFunctions();
            Radar_SART_Def.Clear_All_Info();
        }

        public void Radar_Sart_Data_Clear()
        {
            Radar_SART_Def.Clear_All_Info();
        }

        public RadarSartDefinition RadarSartdatadefinition
        {
            get
            {
                return Radar_SART_Def;
            }
        }

        /// <summary>
        /// Each pair of hex characters is one ASCII byte; bytes 0x30 to 0x3F keep their second hex
        /// digit, every other byte becomes "." and the output is half the input length.
        /// </summary>
        public string ConvertAscii(string hex_To_Ascii)
        {
            string stResult = "";
            for (int i = 0; i < hex_To_Ascii.Length; i += 2)
            {
                // For example, "3132" gives "12" and "2E35" gives ".5".
                if (hex_To_Ascii.Substring(i, 1) == "3")
                {
                    stResult += hex_To_Ascii.Substring(i + 1, 1);
                }
                else
                {
                    stResult += ".";
                }
            }
            return (stResult);
        }

        public void Decode_Radar_Sart_String(string Hex_Data)
        {
            Radar_SART_Def.Clear_All_Info();
            Radar_SART_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(4, 10));
            Radar_SART_Def.Radar_Sart_Unit_No = Int32.Parse(Hex_Data.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            
            // Five bytes give five frequency characters and the three bytes at characters 26-31
            // give the level; characters 24-25 are not read.
            Radar_SART_Def.Radar_Sart_FRQ = ConvertAscii(Hex_Data.Substring(14, 10));
            Radar_SART_Def.Radar_Sart_Level = ConvertAscii(Hex_Data.Substring(26, 6));

        }
    }
}
