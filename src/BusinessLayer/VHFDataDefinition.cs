/*
 * Holds one VHF test record: a few scalar fields (unit number, frequency, header, group and two
 * timestamps) and a set of 15-element arrays for deviation, DSC power and VSWR, DSC message
 * fields, received status, power readings and levels. Clear_All_Info empties the scalars and every
 * array slot in place so the instance can be reused. It does not reset the two DateTime fields.
 */
namespace BusinessLayer
{
	public class VHFDataDefinition
	{
		public int VHF_Unit_No { get; set; }

		public int Unit_Frq { get; set; }

		public System.DateTime TestTime { get; set; }

		public string stHeader { get; set; }

		public System.DateTime StartTestTime { get; set; }

		/// <summary>
		/// Every array is public and not readonly, and its initializer creates it with 15 elements.
		/// Clear_All_Info walks indexes 0 to 14 of all of them in one loop. If any array is
		/// replaced with a shorter one, that loop throws IndexOutOfRangeException, and a longer one
		/// leaves slots above 14 uncleared.
		/// </summary>
		public string[] stDeviationFrq = new string[15];

		public int[] iDeviation = new int[15];

		public int[] iDSCForward = new int[15];

		public int[] iDSCReverse = new int[15];

		public int[] iDSCVSWR = new int[15];

		public string[] stUnit_Frq = new string[15];

		public string[] stDSC_MMSI = new string[15];

        /// <summary>
        /// The self and destination DSC identities are each held both as text and as ulong in
        /// parallel arrays. Clearing resets both forms together, but the caller has to fill both
        /// when setting them.
        /// </summary>
        public ulong[] ui64SelfId_MMSI = new ulong[15];

		public string[] D_DSC_MMSI = new string[15];

        public ulong[] D_DSCMMSI = new ulong[15];

		public string[] ATIS_DSCMMSI = new string[15];

		public string[] stReceiveStatus = new string[15];

		public string[] stReceive_Frq = new string[15];

		public int[] iDSC_Format = new int[15];

		public int[] iDSC_Category = new int[15];

		public int[] iDSC_1_Telecommand = new int[15];

		public int[] iDSC_2_Telecommand = new int[15];

		public int[] iDSC_NatureOfDistress = new int[15];

		public int[] iDSC_Sub_Communication = new int[15];

		public string[] stDistressCoordinates = new string[15];

		public string[] stTimeUTC = new string[15];

		public int[] iDSC_EOS = new int[15];

		public int[] iDSC_ECC = new int[15];

		public string[] stDSC_Data = new string[15];

		public string[] stDSC_Type = new string[15];

		public string[] stDSC_STATUS = new string[15];

		public int[] iDSC_Frequency = new int[15];

		public int[] iPowerFrqDone = new int[15];

		public string[] stPower_Frq = new string[15];

		public int[] iPowerForward = new int[15];

		public int[] iPowerReverse = new int[15];

		public int[] iPowerVSWR = new int[15];

		public string[] stLevel = new string[15];

		public int iGroup { get; set; }


		/// <summary>
		/// Clear all the VHF Data structure member variables of given instance to 0
		/// </summary>
		public void Clear_All_Info()
		{
			// Before the first call, stHeader and every string array slot are null. Afterwards
			// they are empty strings. TestTime and StartTestTime are not assigned here and keep
			// their previous values.
			iGroup = 0;
			VHF_Unit_No = 0;
			Unit_Frq = 0;
			stHeader = "";
            for (int nCount = 0; nCount < 15; nCount++)
            {
                iPowerFrqDone[nCount] = 0;
                stPower_Frq[nCount] = "";
                stUnit_Frq[nCount] = "";
                stLevel[nCount] = "";
                iDeviation[nCount] = 0;
                iDSCForward[nCount] = 0;
                iDSCVSWR[nCount] = 0;
                iDSCReverse[nCount] = 0;
                iPowerForward[nCount] = 0;
                iPowerReverse[nCount] = 0;
                iPowerVSWR[nCount] = 0;
                stReceiveStatus[nCount] = "";
                ui64SelfId_MMSI[nCount] = 0U;
                iDSC_EOS[nCount] = 0;
                iDSC_ECC[nCount] = 0;
                stDSC_STATUS[nCount] = "";
                iDSC_Format[nCount] = 0;
                iDSC_Category[nCount] = 0;
                iDSC_1_Telecommand[nCount] = 0;
                iDSC_2_Telecommand[nCount] = 0;
                iDSC_NatureOfDistress[nCount] = 0;
                stDistressCoordinates[nCount] = "";
                stTimeUTC[nCount] = "";
                iDSC_Sub_Communication[nCount] = 0;
                iDSC_Frequency[nCount] = 0;
                stDSC_MMSI[nCount] = "";
                D_DSC_MMSI[nCount] = "";
                stDSC_Data[nCount] = "";
                stDSC_Type[nCount] = "";
                ATIS_DSCMMSI[nCount] = "";
                D_DSCMMSI[nCount] = 0U;
                stDeviationFrq[nCount] = "";
                stReceive_Frq[nCount] = "";
            }
		}
	}
}
