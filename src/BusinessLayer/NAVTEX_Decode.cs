namespace BusinessLayer
{
	/// <summary>
	/// Decodes one NAVTEX hex test record into a NAVTEXDataDefinition owned by this instance. Each
	/// unit should use its own decoder so that status values are not shared.
	/// </summary>
	public class NAVTEX_Decode
	{
		/// <summary>
		/// The current NAVTEX data structure
		/// </summary>
		//71693 - To avoid shared NAVTEX status across units. Changed NAVTEXDataDefinition to private
		private NAVTEXDataDefinition NAVTEX_Def;
		/// <summary>
		/// The object of AISDecodeFunctions class.
		/// </summary>
		private AISDecodeFunctions clAISDecodeFunction;
		/// <summary>
		/// constructor of the class
		/// </summary>
		public NAVTEX_Decode()
		{
			NAVTEX_Def = new NAVTEXDataDefinition();
			clAISDecodeFunction = new AISDecodeFunctions();
			NAVTEX_Def.Clear_All_Info();
		}
		/// <summary>
		/// This method is used to clear all the member variables of NAVTEX Data 
		/// structure.
		/// </summary>
		public void NAVTEX_Data_Clear()
		{
			NAVTEX_Def.Clear_All_Info();
		}
		/// <summary>
		/// This property is used to get the current NAVTEX data definition
		/// </summary>
		public NAVTEXDataDefinition NAVTEXdatadefinition
		{
			get
			{
				return NAVTEX_Def;
			}
		}

		//71925 - Code to decode NAVTEX data
		/// <summary>
		/// This method is used to convert frequency to string for NAVTEX
		/// </summary>
		/// <param name="iFrq">frequency</param>
		/// <returns>return the string of frequency with frequency as header</returns>
		private string Convert_to_NAVTEX_Frq(int iFrq)
		{
			// Values are stored in tenths of a kHz. Index 0 gives 490 kHz, index 1 gives 4209.5
			// kHz and index 2 gives 518 kHz.
			int[] Unit_Frqdata = new int[3] { 4900, 42095, 5180 };
			// iFrq must be 0 to 2, or the array lookup throws IndexOutOfRangeException.
			return (Unit_Frqdata[iFrq] / 10f).ToString() + " kHz"; //72666 - fractional NAVTEX Frequencies
		}


		/// <summary>
		/// This method is used to decode given NAVTEX sentence.
		/// </summary>
		/// <param name="Hex_Data">input NAVTEX Hex data</param>
		public void Decode_NAVTEX_String(string Hex_Data)
		{
			// The record is cleared first so that a previous record's frequency and status cannot
			// carry over into slots this record does not set.
			NAVTEX_Def.Clear_All_Info();
			// The expected layout, counting two hex characters per field, is: characters 2-3 are
			// the type, 4-5 the unit number, 6-15 the test time and 16-17 the receive status.
			// Input shorter than 18 characters throws ArgumentOutOfRangeException, a null string
			// throws NullReferenceException, and non-hex text makes int.Parse throw
			// FormatException.
			NAVTEX_Def.TestTime = clAISDecodeFunction.Get_Test_Time(Hex_Data.Substring(6, 10));
			NAVTEX_Def.NAVTEX_Unit_No = int.Parse(Hex_Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
			NAVTEX_Def.iReceiveStatus = clAISDecodeFunction.Get_Received_Status(int.Parse(Hex_Data.Substring(16, 2), System.Globalization.NumberStyles.HexNumber));	//71925

			int nType = int.Parse(Hex_Data.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

			// Only types 12, 13 and 14 carry a frequency result, and they map to slots 0, 1 and 2.
			// For any other type both slot arrays stay "", while the unit number, test time and
			// receive status are still set.
			if (nType == 12 || nType == 13 || nType == 14)
			{
				nType -= 12;
                NAVTEX_Def.NAVTEX_FRQ[nType] = Convert_to_NAVTEX_Frq(nType); //72666 - fractional NAVTEX Frequencies
				NAVTEX_Def.NAVTEX_FRQ_Status[nType] = NAVTEX_Def.iReceiveStatus; //71925 - Variable Rename
			}
		}
	}
}
