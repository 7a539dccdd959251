/*
 * Holds the MF/HF test results of one unit: a few scalar properties plus public array fields with
 * ten slots each, all sharing the index range 0-9. Clear_All_Info puts every value back to zero,
 * empty text or DateTime.MinValue, so one instance can be reused for the next unit.
 */
using System;
namespace BusinessLayer
{
    /// <summary>
    /// Holds the MF/HF radio test data of the Marine Radio Report.
    /// </summary>
    public class MFHFDataDefinition
    {
        public int MFHF_Unit_No { get; set; }
        public int Unit_Frq { get; set; }

        /// <summary>
        /// Each array is created once with length 10 when the object is built; string slots stay
        /// null until Clear_All_Info or a caller fills them.
        /// </summary>
        public int[] iDSC_Length = new int[10];
    

        public string[] stUnit_Frq = new string[10];
        public int[] MFHF_SPACE_FRQ = new int[10];
        public int[] MFHF_MARK_FRQ = new int[10];

        public int[] iDSCForward = new int[10];
        public int[] iDSCReverse = new int[10];
        /// <summary>
        /// Holds floats despite the i prefix, as does iVSWR, so VSWR values keep their fraction.
        /// </summary>
        public float[] iDSCVSWR = new float[10];

        public DateTime TestTime { get; set; }
        public string[] stReceive_Frq = new string[10];
        public string[] stReceiveStatus = new string[10];

        public string stHeader { get; set; }

        public DateTime StartTestTime { get; set; }

        public int iGroup { get; set; }

        public int[] iDSC_Format = new int[10];
        public int[] iDSC_Category = new int[10];
        public int[] iDSC_NatureOfDistress = new int[10];
        public int[] iDSC_Sub_Communication = new int[10];
        public string[] stDistressCoordinates = new string[10];
        public string[] stTimeUTC = new string[10];
        public int[] iDSC_1_Telecommand = new int[10];
        public int[] iDSC_2_Telecommand = new int[10];
        public int[] iDSC_EOS = new int[10];
        public string[] stDSC_Data = new string[10];
        public string[] stDSC_Type = new string[10];

        public int[] iDSC_ECC = new int[10];
        public string[] stDSC_STATUS = new string[10];
        public string stDSC_MMSI { get; set; }
        public string D_DSC_MMSI { get; set; }


        public ulong[] ui64SelfId_MMSI = new ulong[10];
        public ulong[] D_DSCMMSI = new ulong[10];


        public int[] iPowerRange = new int[10];
        public int[] iForward = new int[10];
        public int[] iReverse = new int[10];
        public float[] iVSWR = new float[10];
        public string[] stPowerRange = new string[10];

        /// <summary>
        /// Resets the existing arrays in place instead of allocating new ones, so array references
        /// callers already hold stay valid and see the cleared values.
        /// </summary>
        public void Clear_All_Info()
        {
            MFHF_Unit_No = 0;
            Unit_Frq = 0;

            iGroup = 0;
            stHeader = "";
            // DateTime.MinValue serves as the cleared value for both times, since a DateTime
            // cannot be empty.
            TestTime = DateTime.MinValue;
            StartTestTime = DateTime.MinValue;


            // The bound 10 is written out rather than read from the arrays, so it must change
            // together with any array length.
            for (int i = 0; i < 10; i++)
            {
                iDSC_Length[i] = 0;
                iDSCForward[i] = 0;
                iDSCReverse[i] = 0;
                iDSCVSWR[i] = 0.0f;
                stDSC_Data[i] = "";
                stUnit_Frq[i] = "";
                MFHF_MARK_FRQ[i] = 0;
                MFHF_SPACE_FRQ[i] = 0;

                stReceive_Frq[i] = "";
                stReceiveStatus[i] = "";

                iPowerRange[i] = 0;
                stPowerRange[i] = "";
                iForward[i] = 0;
                iReverse[i] = 0;
                iVSWR[i] = 0.0f;

                iDSC_Format[i] = 0;
                iDSC_Category[i] = 0;
                iDSC_NatureOfDistress[i] = 0;
                stDistressCoordinates[i] = "";
                stTimeUTC[i] = "";
                iDSC_Sub_Communication[i] = 0;
                iDSC_1_Telecommand[i] = 0;
                iDSC_2_Telecommand[i] = 0;
                iDSC_EOS[i] = 0;
                iDSC_ECC[i] = 0;
                stDSC_STATUS[i] = "";
                ui64SelfId_MMSI[i] = 0;
                D_DSCMMSI[i] = 0;               
                stDSC_Type[i] = "";
            }

            stDSC_MMSI = "";
            D_DSC_MMSI = "";
        }

    }
}
