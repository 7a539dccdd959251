/*
 * Holds one TELEX result: a unit number, two timestamps, and six paired frequency and status
 * strings. Clear_All_Info resets the unit number and both arrays but leaves the timestamps
 * unchanged.
 */
using System;

namespace BusinessLayer
{
    public class TELEXDataDefinition
    {
        public int TELEX_Unit_No { get; set; }

        public DateTime TestTime { get; set; }

        public DateTime StartTestTime { get; set; }

        public string[] TELEX_FRQ = new string[6];
        public string[] TELEX_FRQ_Status = new string[6];

        public void Clear_All_Info()
        {
            this.TELEX_Unit_No = 0;

            for (int i = 0; i < 6; i++)
            {
                this.TELEX_FRQ[i] = "";
                this.TELEX_FRQ_Status[i] = "";
            }
        }
    }
}
