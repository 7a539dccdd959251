namespace BusinessLayer
{
	/// <summary>
	/// Holds one NAVTEX test record. Slots 0, 1 and 2 of NAVTEX_FRQ and NAVTEX_FRQ_Status hold the
	/// result for each of the three NAVTEX frequencies.
	/// </summary>
	public class NAVTEXDataDefinition
	{
		public int NAVTEX_Unit_No { get; set; }

		public string iReceiveStatus { get; set; }

		public System.DateTime StartTestTime { get; set; }

		public System.DateTime TestTime { get; set; }

		public string[] NAVTEX_FRQ = new string[3];

		public string[] NAVTEX_FRQ_Status = new string[3];

		public string NAVTEX_FRQ_518_Status { get; set; }

		/// <summary>
		/// Clear all the NAVTEX Data structure member variables of given instance to 0
		/// </summary>
		public void Clear_All_Info()
		{
			NAVTEX_Unit_No = 0;
			iReceiveStatus = "";
			// TestTime, StartTestTime and NAVTEX_FRQ_518_Status are not reset here.
			for (int nCount = 0; nCount < 3; nCount++)
			{
				NAVTEX_FRQ[nCount] = "";
				NAVTEX_FRQ_Status[nCount] = "";
			}
		}
	}
}
